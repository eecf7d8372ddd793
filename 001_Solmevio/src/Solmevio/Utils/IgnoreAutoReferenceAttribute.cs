using System;

namespace Solmevio.Utils {
	[AttributeUsage(AttributeTargets.Field)]
	public class IgnoreAutoReferenceAttribute : Attribute {
	}
}
