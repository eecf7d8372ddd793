// Plain stand-in of the Helpshift support SDK's manager: the SDK is not here, so it does nothing.
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Model;

public class HelpshiftkManager : SingletonBehaviour<HelpshiftkManager>
{
	public bool WaitingForRequests { get; private set; }

	public int UpdatedRequests { get; private set; }

	public void Initialize()
	{
	}

	public bool IsHelpshiftEnabled()
	{
		return false;
	}

	public IEnumerator CheckForMessages()
	{
		yield break;
	}

	public void OpenSingleTicket(string sTicket)
	{
	}

	public void OpenHelpCenterTickets()
	{
	}

	public void CreateRequest(ICustomerMetadata pMetadata)
	{
	}

	public void SendFeedback(ICustomerMetadata pMetadata)
	{
	}
}
