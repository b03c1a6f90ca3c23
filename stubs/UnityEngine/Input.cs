// Stand-in for the Unity engine, not part of the product: the frame's time, the player's input and the editor's gizmos, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { E }

	public static class Time { public static float deltaTime = 0.02f; }

	public static class Input
	{
		// What the player does in this frame; the host sets it before the frame runs.
		public static List<KeyCode> KeysDown = new List<KeyCode>();
		public static Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static bool[] MouseButtons = new bool[3];

		public static bool GetKeyDown(KeyCode key) => KeysDown.Contains(key);
		/// <summary>
		/// An unset axis gives 0 here, where Unity throws.
		/// </summary>
		public static float GetAxis(string axisName) => Axes.GetValueOrDefault(axisName);
		public static bool GetMouseButton(int button) => MouseButtons[button];
	}

	public static class Gizmos
	{
		public static Color color;
		// What the editor was asked to draw.
		public static List<(Color color, Vector3 center, float radius)> WireSpheres = new List<(Color, Vector3, float)>();

		public static void DrawWireSphere(Vector3 center, float radius) { WireSpheres.Add((color, center, radius)); }
	}
}
