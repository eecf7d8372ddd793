// Plain stand-in of the debug line drawing of the Torvavo library: there is no screen here, so no line is drawn.
using UnityEngine;

namespace Torvavo.Drawing
{
	public static class Drawing
	{
		public static void DrawLine(Vector3 from, Vector3 to, Color color)
		{
		}
	}
}
