// Stand-in for the Control Freak 2 input layer: it reads the keyboard through Unity's Input, as the asset does with no touch controls.
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
	}
}
