// Missing part of the vendored mobile-notifications sample: the platform that the manager schedules
// on. This machine has no device notification service, so this platform keeps the scheduled
// notifications in memory, in the order they were scheduled, until they are cancelled.
using System;
using System.Collections.Generic;

namespace NotificationSamples
{
	public class MemoryGameNotification : IGameNotification
	{
		public int? Id { get; set; }
		public string Title { get; set; }
		public string Body { get; set; }
		public string Subtitle { get; set; }
		public string Group { get; set; }
		public int? BadgeNumber { get; set; }
		public DateTime? DeliveryTime { get; set; }
		public bool Scheduled { get; internal set; }
		public string SmallIcon { get; set; }
		public string LargeIcon { get; set; }
		public bool ShouldAutoCancel { get; set; }
	}

	public class MemoryGameNotificationsPlatform : IGameNotificationsPlatform<MemoryGameNotification>
	{
		private readonly List<MemoryGameNotification> scheduled = new List<MemoryGameNotification>();
		private int nextId = 1;

		public event Action<IGameNotification> NotificationReceived;

		/// <summary>The notifications scheduled and not cancelled, in the order they were scheduled.</summary>
		public IReadOnlyList<MemoryGameNotification> ScheduledNotifications => scheduled;

		public MemoryGameNotification CreateNotification()
		{
			return new MemoryGameNotification();
		}

		IGameNotification IGameNotificationsPlatform.CreateNotification()
		{
			return CreateNotification();
		}

		public void ScheduleNotification(MemoryGameNotification notification)
		{
			if (notification == null)
				throw new ArgumentNullException(nameof(notification));

			if (!notification.Id.HasValue)
				notification.Id = nextId++;
			scheduled.RemoveAll(item => item.Id == notification.Id);
			notification.Scheduled = true;
			scheduled.Add(notification);
			UnityEngine.Debug.Log($"Notification {notification.Id} scheduled for {notification.DeliveryTime}: {notification.Title}");
		}

		public void ScheduleNotification(IGameNotification gameNotification)
		{
			ScheduleNotification((MemoryGameNotification)gameNotification);
		}

		public void CancelNotification(int notificationId)
		{
			scheduled.RemoveAll(item => item.Id == notificationId);
		}

		/// <summary>Nothing is displayed on this machine, so there is nothing to dismiss.</summary>
		public void DismissNotification(int notificationId)
		{
		}

		public void CancelAllScheduledNotifications()
		{
			scheduled.Clear();
		}

		public void DismissAllDisplayedNotifications()
		{
		}

		/// <summary>
		/// Back in the foreground, the notifications whose delivery time has passed are delivered:
		/// removed from the schedule and handed to NotificationReceived.
		/// </summary>
		public void OnForeground()
		{
			DateTime now = DateTime.Now;
			var due = scheduled.FindAll(item => item.DeliveryTime.HasValue && item.DeliveryTime.Value <= now);
			foreach (var notification in due)
			{
				scheduled.Remove(notification);
				notification.Scheduled = false;
				NotificationReceived?.Invoke(notification);
			}
		}

		public void OnBackground()
		{
		}
	}
}
