// Stand-in for the OneSignal push SDK: a notification service these machines lack. It keeps the
// app id and the opened-notification handler; there is no server. Written from HomeManager's
// call, not the SDK's code.
public class OSNotificationOpenedResult { }

public class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static string appId { get; private set; }
    public static NotificationOpened notificationOpened { get; private set; }

    public static Builder StartInit(string appId, string googleProjectNumber) => new Builder(appId);

    public class Builder
    {
        readonly string id;
        NotificationOpened handler;
        internal Builder(string id) { this.id = id; }

        public Builder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
        {
            handler = inNotificationOpenedDelegate;
            return this;
        }

        public void EndInit()
        {
            appId = id;
            notificationOpened = handler;
        }
    }
}
