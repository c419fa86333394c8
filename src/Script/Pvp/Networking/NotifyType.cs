/*
 * Notification type codes; one value is defined, NOTIFY_TYPE_NOVIDEO_NOCALLBACK, equal to 1.
 */
namespace Mp.Pvp
{
    public enum NotifyType
    {
        NOTIFY_TYPE_NOVIDEO_NOCALLBACK = 1
    }
}
