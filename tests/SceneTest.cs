using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no PlayerPrefs.</summary>
public abstract class SceneTest
{
	protected SceneTest() => Host.Reset();

	protected static void Frames(int count, float deltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++) {
			Host.RunFrame(deltaTime);
		}
	}

	/// <summary>What action prints.</summary>
	protected static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
