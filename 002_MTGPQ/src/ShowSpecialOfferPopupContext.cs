/*
 * Waits one frame at a time until Parameters is set from outside, then asks the controller to show
 * the special offers.
 */
using System.Collections;
using MTGPQ.Controller;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class ShowSpecialOfferPopupContext : PresentationStateContext
{
	[SerializeField]
	private ShowSpecialOfferPopupController _controller;
	public ShowSpecialOfferPopupController controller
	{
		get { return _controller;  }
	}

	public object Parameters;

	private IEnumerator Start()
	{
		while (Parameters == null)
		{
			yield return null;
		}

		// A value of any other type ends the wait but reaches ShowOffers as null.
		_controller.ShowOffers(Parameters as ShowSpecialOfferPopupParameters);
	}
}
