using System;

namespace Solmevio.Utils.Extensions.Reflection {
	public static class ReflectionExtensions {
		public static bool IsEnum (Type pType) {
			return pType.IsEnum;
		}
	}
}
