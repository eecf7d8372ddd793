/*
 * Fills one row of a card probability list. SetData copies the card id and weight into the row's
 * texts and resets the row to unselected, and SetSelected only swaps the background colour.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Data;

namespace MTGPQ.View
{
	public class UGUICardProbabilityView : MonoBehaviour
	{
		#region Properties

		[SerializeField]
		private Image _bg;
		[SerializeField]
		private Text _index;
		[SerializeField]
		private Text _cardName;
		[SerializeField]
		private Text _probability;
		[SerializeField]
		private Color _selectedColor;
		[SerializeField]
		private Color _unselectedColor;

		private string _cardId;
		public string CardId
		{
			get { return _cardId; }
			set { _cardId = value; }
		}

		#endregion



		public void SetData(int index, CardWeightData data)
		{
			_cardId = data.CardId;
			// Pads the index to at least three digits, so 7 becomes "007" and 1234 stays "1234".
			_index.text = index.ToString("00#");
			_cardName.text = _cardId;
			// The percent format multiplies by 100, so a weight of 0.125 shows as "12.50%".
			_probability.text = (data.Weight).ToString("0.00%");

			SetSelected(false);
		}

		public void SetSelected(bool selected)
		{
			_bg.color = selected ? _selectedColor : _unselectedColor;
		}
	}
}
