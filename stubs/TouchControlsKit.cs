// Stand-in for the Touch Controls Kit plugin (namespace TouchControlsKit): the touchpad axes, set by the start through HostSetAxis.
using System.Collections.Generic;

namespace TouchControlsKit
{
	public static class InputManager
	{
		static Dictionary<string, float[]> axes = new Dictionary<string, float[]>();

		// What GetAxis(name, "Horizontal"/"Vertical") returns until it is set again.
		public static void HostSetAxis(string name, float horizontal, float vertical)
		{
			axes[name] = new float[] { horizontal, vertical };
		}

		public static float GetAxis(string controllerName, string axisName)
		{
			float[] axis;
			if (!axes.TryGetValue(controllerName, out axis))
				return 0f;
			return axisName == "Vertical" ? axis[1] : axis[0];
		}
	}
}
