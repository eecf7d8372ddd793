/*
 * Bit flags, so permissions combine; public_profile | email gives 9.
 */
namespace Lorrorio.Facebook
{
	using System;

	[Flags]
	public enum FBPermissions
	{
		none = 0,
		public_profile = 1,
		publish_actions = 2,
		user_friends = 4,
		email = 8,
		basic_info = 16,
	}
}
