/*
 * Reads and writes the renderer's material colour, on the shared material by default and on the
 * per-object instance when useSharedMaterial is false.
 */
using UnityEngine;

public class RenderColor : MonoBehaviour
{
	public Color color {
		get {
			return useSharedMaterial ? _renderer.sharedMaterial.color : _renderer.material.color;
		}
		set {
			// The renderer is cached in Awake, so writes made before then are ignored.
			if (_renderer == null) {
				return;
			}
			if (useSharedMaterial && _renderer.sharedMaterial != null) {
				_renderer.sharedMaterial.color = value;
			} else {
				_renderer.material.color = value;
			}
		}
	}

	Renderer _renderer;

	public bool useSharedMaterial = true;

	void Awake ()
	{
		_renderer = GetComponent<Renderer> ();
	}
}
