/*
 * Holds two UI Text fields that callers fill with a popup's main and secondary message.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIPopupView : MonoBehaviour
    {
		public Text text;
		public Text subText;

		public void SetText(string text)
		{
			this.text.text = text;
		}

		public void SetSubText(string text)
		{
			this.subText.text = text;
		}
	}
}
