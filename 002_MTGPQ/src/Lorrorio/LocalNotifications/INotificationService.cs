using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.LocalNotifications {
    /// <summary>
    /// Delay counts seconds from posting, so 3600 fires one hour after Post. Id is the int that
    /// Cancel takes and that GetAllNotifications returns.
    /// </summary>
    public struct Notification {
        /// <summary> Unique identifier. </summary>
        public int Id;
        /// <summary> Single Line notification "PUSH". </summary>
        public string Title;
        /// <summary> Multiline notification details. </summary>
        public string Message;
        /// <summary> Number of seconds from now to defer the notification. </summary>
        public double Delay;
        /// <summary> Should it repeat after firing? "DAILY". "WEEKLY". </summary>
        public double RepeatInterval;
        /// <summary> only required for IOS to update badge number. </summary>
        public int IconBadgeNumber;
        /// <summary> User specified string that gets added to the extra message data. </summary>
        public string Tag;
        /// <summary> User specified id to group notifications. </summary>
        public int TypeId;
    }

    /// <summary>
    /// Posted notifications are tracked by their int Id. Cancel and CancelAll remove posted
    /// notifications, while ClearAll removes the ones being shown.
    /// </summary>
    public interface INotificationService {
        /// <summary> 
        /// Initializes the notification system.
        /// Most implementations require a one time notification registration with the OS.
        /// </summary>
        void Initialize ();

        /// <summary> 
        /// Posts a notification.
        /// The notification requires a time delay fired.
        /// </summary>
        void Post (Notification notification);

        /// <summary> 
        /// Retrieves the current active notification's IDs.
        /// Usefull for cleaning up invalidated notifications.
        /// </summary>
        List<int> GetAllNotifications ();

        /// <summary> 
        /// Cancel a posted notification. 
        /// </summary>
        void Cancel (int notificationId);

        /// <summary> 
        /// Cancels all posted notifications. 
        /// </summary>
		void CancelAll ();

        /// <summary> 
        /// Clears currently exhibited notifications. 
        /// </summary>
		void ClearAll ();

        /// <summary> 
        /// Clears the application icon badge number. 
        /// </summary>
        void ClearApplicationIconBadge ();
    }
}
