// Stand-in for the touch-controls asset (CnControls): the game reads axes and buttons; the device's
// side, SetAxis and PressButton, is for the start and the tests.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls {
	public static class CnInputManager {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();

		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
		public static bool GetButtonDown(string name) { return pressed.TryGetValue(name, out int f) && f == Time.frameCount; }

		// Held until changed.
		public static void SetAxis(string name, float value) { axes[name] = value; }
		// Down for the next frame only.
		public static void PressButton(string name) { pressed[name] = Time.frameCount + 1; }
	}
}
