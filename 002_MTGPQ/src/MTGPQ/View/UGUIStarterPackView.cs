/*
 * Holds the starter pack screen. Its root starts hidden in Awake, InitBundleView shows it, and the
 * serialized bundle view is handed out for filling.
 */
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIStarterPackView : MonoBehaviour
	{
		[SerializeField] private GameObject _root;
		[SerializeField] private UGUIStarterPackBundleView _starterPackBundleView;
		private UGUIStarterPackBundleView _bundleView;

		private void Awake()
		{
			_root.SetActive(false);
		}

		public void InitBundleView()
		{
			_root.SetActive(true);
		}

		public UGUIStarterPackBundleView GetStarterPackBundle()
		{
			return _starterPackBundleView;
		}
	}
}
