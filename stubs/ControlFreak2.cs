// Stand-in for the touch-input kit (ControlFreak2): the axes of its on-screen sticks, which the
// console host sets from its `axis` command.
using System.Collections.Generic;

namespace ControlFreak2
{
	public static class CF2Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string name)
		{
			float value;
			return axes.TryGetValue (name, out value) ? value : 0;
		}

		/// <summary>The host's touch stick.</summary>
		public static void SetAxis (string name, float value)
		{
			axes [name] = value;
		}

		public static void ResetAxes ()
		{
			axes.Clear ();
		}
	}
}
