// Plain stand-in for the Unity engine, not Unity's code: the animation, rendering, physics, camera
// and audio components that src/ calls. Nothing is drawn, simulated or heard here.
using System.Linq;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		// No clip has a length here: the clip last started plays on.
		string playing;

		public void Play(string animation) => playing = animation;
		public void CrossFade(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>A copy of the shared material, made for this renderer on first use.</summary>
		public Material material {
			get {
				if (!ownMaterial) {
					ownMaterial = true;
					sharedMaterial = new Material { color = sharedMaterial.color, mainTexture = sharedMaterial.mainTexture };
				}
				return sharedMaterial;
			}
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f);
		public Texture mainTexture;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider { }

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 impulse;
	}

	public class Rigidbody : Component
	{
		// No physics runs here, so a force moves nothing.
		public void AddForce(Vector3 force) { }
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera on the object tagged "MainCamera".</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}
}
