/*
 * Builds a row of toggles cloned from a hidden template and switches on the first N of them.
 * SetTotal must run before SetCompletedCount, because SetCompletedCount only touches clones that
 * already exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Solmevio.Utils;

namespace MTGPQ.View
{
	public class CompletionProgressView : AutoReferenceMonoBehaviour
	{
		[SerializeField]
		Toggle	m_pItemView			= null;
		
		readonly List<Toggle>	m_lItemViews = new List<Toggle>();
		
		protected void Awake()
		{
			// The template stays inactive, so only the clones show.
			if(m_pItemView != null)
			{
				m_pItemView.gameObject.SetActive(false);
			}
		}
				
		public void SetTotal(int iTotal)
		{
			if(m_pItemView != null)
			{
				foreach(Toggle pItem in m_lItemViews)
				{
					Destroy(pItem.gameObject);
				}
				
				m_lItemViews.Clear();
				
				Transform pRoot = m_pItemView.transform.parent;
				
				for(int i = 0; i < iTotal; ++i)
				{
					Toggle pTmp = Instantiate<Toggle>(m_pItemView);
					// Passing false keeps the template's local layout values, and each clone
					// becomes a sibling of the template.
					pTmp.transform.SetParent(pRoot, false);
					pTmp.gameObject.SetActive(true);
					
					m_lItemViews.Add(pTmp);
				}
			}
		}
				
		public void SetCompletedCount(int iCompleted)
		{
			for(int i = 0; i < m_lItemViews.Count; ++i)
			{
				// With 4 items and iCompleted 2, items 0 and 1 are on and 2 and 3 are off; a count
				// above the total turns all on, and zero or less turns all off.
				bool Completed = (i+1) <= iCompleted;
				
				m_lItemViews[i].isOn = Completed;
			}
			
		}
		
	}
}
