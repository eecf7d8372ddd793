using UnityEngine;

namespace MTGPQ.View
{
	/// <summary>
	/// Destroys its own GameObject on the first Update that finds no children left.
	/// </summary>
	public class UGUISelfDestroyNoChildren : MonoBehaviour
	{
		private bool _initialized;

		// Use this for initialization
		private void Start()
		{
			_initialized = true;
		}

		// Update is called once per frame
		private void Update()
		{
			if (!_initialized) return;
			if (transform.childCount == 0)
			{
				Destroy(gameObject);
			}
		}
	}
}
