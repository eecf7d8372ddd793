// Plain stand-in of a view: a menu panel shown and hidden, whose buttons are plain components.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class MenuViewBase : MonoBehaviour
	{
		public virtual void Show()
		{
			gameObject.SetActive(true);
		}

		public virtual void Hide()
		{
			gameObject.SetActive(false);
		}

		protected Button CreateButton(string sLabel, UnityAction pOnClick)
		{
			GameObject pButtonObject = new GameObject(sLabel);
			pButtonObject.transform.SetParent(transform, false);
			pButtonObject.AddComponent<Text>().text = sLabel;
			Button pButton = pButtonObject.AddComponent<Button>();
			pButton.onClick.AddListener(pOnClick);
			_createdButtons.Add(pButton);
			return pButton;
		}

		// Removes the buttons CreateButton made
		protected void CleanButtons()
		{
			foreach (Button pButton in _createdButtons)
			{
				Destroy(pButton.gameObject);
			}
			_createdButtons.Clear();
		}

		private readonly List<Button> _createdButtons = new List<Button>();

		// A button in the prefab's other look (cancel, close, remove...): nothing is drawn here
		protected Button CreateButton(string sLabel, bool bSecondaryStyle, UnityAction pOnClick)
		{
			return CreateButton(sLabel, pOnClick);
		}
	}
}
