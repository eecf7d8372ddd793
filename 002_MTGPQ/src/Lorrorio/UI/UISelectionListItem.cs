using UnityEngine;

namespace Lorrorio.UI
{
	// An item of a selection list: the datum it shows; its button selects it.
	public class UISelectionListItem : MonoBehaviour
	{
		public object data;

		public UISelectionList List { get; set; }

		public void OnClick()
		{
			List.SelectItem(this);
		}
	}
}
