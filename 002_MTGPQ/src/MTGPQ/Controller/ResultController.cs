using UnityEngine;
using MTGPQ.View;

namespace MTGPQ.Controller
{
	public class ResultController : MonoBehaviour
	{
		public ResultView ResultView
		{
			get
			{
				ResultView pView = GetComponent<ResultView>();
				return pView != null ? pView : gameObject.AddComponent<ResultView>();
			}
		}
	}
}
