// Missing part of the vendored mobile-notifications sample (NotificationSamples.GameNotificationsManager):
// the component through which the game creates and schedules local notifications. Its platform is
// the in-memory MemoryGameNotificationsPlatform, so what is scheduled is kept, not shown; back in the foreground it is
// cancelled, as the sample's manager does in its default mode.
using System.Collections.Generic;
using UnityEngine;

namespace NotificationSamples
{
	public class GameNotificationsManager : MonoBehaviour
	{
		private readonly List<PendingNotification> pendingNotifications = new List<PendingNotification>();

		/// <summary>Null until Initialize is called.</summary>
		public IGameNotificationsPlatform Platform { get; private set; }

		public bool Initialized => Platform != null;

		public IReadOnlyList<PendingNotification> PendingNotifications => pendingNotifications;

		public void Initialize(params GameNotificationChannel[] channels)
		{
			if (Initialized)
				return;

			foreach (var channel in channels)
				Debug.Log($"Notification channel {channel.Id}: {channel.Name}");
			Platform = new MemoryGameNotificationsPlatform();
			Platform.NotificationReceived += notification =>
				pendingNotifications.RemoveAll(pending => pending.Notification == notification);
		}

		/// <summary>Back in the foreground, as the sample's manager does in its default mode: what was due is delivered,
		/// and what is still scheduled is cancelled.</summary>
		private void OnApplicationFocus(bool hasFocus)
		{
			if (!Initialized || !hasFocus)
				return;

			Platform.OnForeground();
			Platform.CancelAllScheduledNotifications();
			pendingNotifications.Clear();
		}

		public IGameNotification CreateNotification()
		{
			return Initialized ? Platform.CreateNotification() : null;
		}

		/// <summary>Schedules the notification and keeps it as pending until it is delivered.</summary>
		public PendingNotification ScheduleNotification(IGameNotification notification)
		{
			if (!Initialized)
				return null;

			Platform.ScheduleNotification(notification);
			var pending = new PendingNotification(notification);
			pendingNotifications.Add(pending);
			return pending;
		}
	}
}
