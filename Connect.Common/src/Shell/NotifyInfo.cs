/*
 * Holds one shell change notification kind and two item strings; the constructor starts both
 * strings empty rather than null.
 */
namespace Connect.Common.Shell
{
    public struct NotifyInfo
    {
        public ShellNotifications.SHCNE Notification;
        public string Item1;
        public string Item2;

        public NotifyInfo(ShellNotifications.SHCNE notification)
        {
            Notification = notification;
            Item1 = "";
            Item2 = "";
        }
    }
}
