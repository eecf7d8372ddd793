// Plain stand-in of a view: the offer to convert the cards owned more than once (no prefab or art here); it keeps the cards it is shown.
using System.Collections.Generic;
using MTGPQ.Model;
using UnityEngine;

public class UGUIConvertDuplicatesView : MonoBehaviour
{
	public List<CollectionCard> Duplicates { get; private set; }

	public void Show(List<CollectionCard> duplicates)
	{
		Duplicates = duplicates;
		gameObject.SetActive(true);
	}
}
