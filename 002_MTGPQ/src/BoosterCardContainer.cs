/*
 * Holds booster cards in a container and handles clicks on them. Clicking the current card, or the
 * container itself, closes the fullscreen controller if one is set. Clicking any other card moves
 * to that card. Clicks made while dragging are ignored.
 */
using GALROTEC.Flow;
using UnityEngine;
using UnityEngine.EventSystems;

public class BoosterCardContainer : UIContainer<BoosterCard, BoosterCardItem>, IPointerClickHandler
{
	[SerializeField]
	private CardFullscreenController _controller;

	public bool ShowMastery { get; set; }

	protected override void Assign(BoosterCardItem item, int index)
	{
		var card = Data[index];
		// ShowMastery is read every time an item is bound, so changing it affects only the items
		// bound after the change.
		item.Assign(card, ShowMastery, false);
	}

	protected override void DoOnItemClicked(ItemBase item)
	{
		if (IsDragging)
		{
			return;
		}

		if (item.Index == GetCurrentIndex())
		{
			if (_controller != null)
			{
				_controller.OnClose();
			}
		}
		else
		{
			GoToElement(item.Index);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (IsDragging)
		{
			return;
		}

		if (_controller != null)
		{
			_controller.OnClose();
		}

		eventData.Use();
	}
}
