/*
 * Lists three notification feedback kinds: success, warning and error.
 */
namespace TapticPlugin
{
    public enum NotificationFeedback
    {
        Success,
        Warning,
        Error
    }
}
