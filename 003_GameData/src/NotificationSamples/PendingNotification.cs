/*
 * Wraps a notification, which must not be null, together with a Reschedule flag.
 */
using System;

namespace NotificationSamples
{
	public class PendingNotification
	{
		public bool Reschedule;
		public readonly IGameNotification Notification;

		public PendingNotification(IGameNotification notification)
		{
			if (notification == null)
				throw new ArgumentNullException("notification");

			Notification = notification;
		}
	}
}
