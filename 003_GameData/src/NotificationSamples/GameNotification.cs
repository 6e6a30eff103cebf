/*
 * Separates game notifications from the platform that delivers them. IGameNotification holds the
 * content and scheduling fields. The platform interface creates, schedules, cancels and dismisses
 * notifications, raises NotificationReceived, and is told when the app moves to the foreground or
 * background. The generic variant ties creation and scheduling to one concrete notification type.
 * A serializer writes pending notifications and rebuilds them, receiving the platform when it does
 * so.
 */
using System;
using System.Collections.Generic;

namespace NotificationSamples
{
    public interface IGameNotification
    {
        int? Id { get; set; }
        string Title { get; set; }
        string Body { get; set; }
        string Subtitle { get; set; }
        string Group { get; set; }
        int? BadgeNumber { get; set; }
        DateTime? DeliveryTime { get; set; }
        /// <summary>
        /// Has no setter, so the implementation decides the scheduled state rather than callers.
        /// </summary>
        bool Scheduled { get; }
        string SmallIcon { get; set; }
        string LargeIcon { get; set; }
        bool ShouldAutoCancel { get; set; }
    }

    public interface IGameNotificationsPlatform
    {
        event Action<IGameNotification> NotificationReceived;
        IGameNotification CreateNotification();
        void ScheduleNotification(IGameNotification gameNotification);
        void CancelNotification(int notificationId);
        void DismissNotification(int notificationId);
        void CancelAllScheduledNotifications();
        void DismissAllDisplayedNotifications();
        void OnForeground();
        void OnBackground();
    }

    public interface IGameNotificationsPlatform<TNotificationType> : IGameNotificationsPlatform
        where TNotificationType : IGameNotification
    {
        /// <summary>
        /// The new modifier hides the base CreateNotification, so a generic platform hands out its
        /// concrete notification type.
        /// </summary>
        new TNotificationType CreateNotification();
        void ScheduleNotification(TNotificationType notification);
    }

    public interface IPendingNotificationsSerializer
    {
        void Serialize(IList<PendingNotification> notifications);
        IList<IGameNotification> Deserialize(IGameNotificationsPlatform platform);
    }
}
