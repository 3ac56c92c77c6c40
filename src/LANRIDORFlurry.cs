using UnityEngine;
using Analytics;

/// <summary>
/// Scene object through which scripts report analytics events to Flurry.
/// </summary>
public class LANRIDORFlurry : MonoBehaviour {

	public void pSetEventStr (string eventName) {
		Flurry.LogEvent(eventName);
	}
}
