// Plain stand-in for the uCPf colour asset (outside code), not its code: the members that src/ calls.
using UnityEngine;

namespace uCPf
{
	/// <summary>A gradient between four corner colours.</summary>
	public class GradationUI : MonoBehaviour
	{
		public Color[] colors = new Color[4];

		// Nothing is drawn here, so there is no mesh to refresh.
		public void UpdateColors() { }
	}

	public class ColorPicker : MonoBehaviour
	{
		public Color color;
	}
}
