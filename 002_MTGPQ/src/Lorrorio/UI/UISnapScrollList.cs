// Plain stand-in of a view: a scroll list that snaps an element to its center; centering is kept at once, as nothing is drawn or dragged here.
using UnityEngine;

namespace Lorrorio.UI
{
	public class UISnapScrollList : MonoBehaviour
	{
		private RectTransform m_tCenteredElement;

		public bool IsSnapping
		{
			get { return false; }
		}

		public bool IsActive()
		{
			return isActiveAndEnabled;
		}

		public void RebuildChildren()
		{
		}

		public void CenterOnElement(RectTransform tElement)
		{
			m_tCenteredElement = tElement;
		}

		public void CenterOnElementInstant(RectTransform tElement)
		{
			m_tCenteredElement = tElement;
		}

		public void GetNearestElement(out Transform tElement)
		{
			tElement = m_tCenteredElement;
		}
	}
}
