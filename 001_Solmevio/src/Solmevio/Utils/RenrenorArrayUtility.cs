namespace Solmevio.Utils {
	public static class RenrenorArrayUtility {
		public static string Join<T> (string sSeparator, T[] aValues) {
			return string.Join(sSeparator, aValues);
		}
	}
}
