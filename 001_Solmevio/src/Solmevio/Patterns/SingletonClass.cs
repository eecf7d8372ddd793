namespace Solmevio.Patterns {
	public class SingletonClass<T> where T : class, new() {
		private static T m_pInstance = null;

		public static T GetInstance () {
			if (m_pInstance == null) {
				m_pInstance = new T ();
			}
			return m_pInstance;
		}

		public static bool HasInstance () {
			return m_pInstance != null;
		}
	}
}
