/*
 * Delegate contract notified when a campaign session begins and ends, and given an unread message
 * count.
 */
namespace Helpshift
{
	public interface IHelpshiftCampaignsDelegate
	{
		void sessionBegan ();

		void sessionEnded ();

		void didReceiveUnreadMessagesCount (int count);
	}
}
