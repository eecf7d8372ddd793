using UnityEngine;
using System.Runtime.InteropServices;

namespace Lorrorio.Localization.Data 
{
	/// <summary>
	/// Struct used to manage the location of the locale inside the shlc file
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct LocaleDefinition
	{
		/// <summary>
		/// Five inline chars include the terminator, so a code keeps at most four characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
		public string Code;
		public long Offset;
	}
}
