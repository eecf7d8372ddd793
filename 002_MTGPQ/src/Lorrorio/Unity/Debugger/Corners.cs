/*
 * Single corners are separate bits, and sides combine two of them, e.g. Right 0x0A = BottomRight
 * 0x02 | TopRight 0x08.
 */
namespace Lorrorio.Unity.Debugger
{
	public enum Corners
	{
		None = 0x00,

		BottomLeft = 0x01,
		BottomRight = 0x02,
		TopLeft = 0x04,
		TopRight = 0x08,

		Bottom = 0x03,
		Right = 0x0A,
		Top = 0x0C,
		Left = 0x05,

		All = 0x0F
	}
}
