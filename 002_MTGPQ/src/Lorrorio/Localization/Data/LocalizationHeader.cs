using UnityEngine;
using System.Runtime.InteropServices;

namespace Lorrorio.Localization.Data 
{
	/// <summary>
	/// Struct that describes the shlc header and its data
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct LocalizationHeader
	{
		public short Version;
		/// <summary>
		/// Eleven inline chars include the terminator, so a tag keeps at most ten characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
		public string VersionTag;
		public short LocalesCount;

	}
}
