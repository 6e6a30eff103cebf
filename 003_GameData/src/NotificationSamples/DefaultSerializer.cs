/*
 * Saves and restores pending game notifications in a binary file. The file holds a version byte
 * and an Int32 count, then for each notification an optional id, four strings, an optional badge
 * number and the delivery time in ticks. Deserialize must read the fields in exactly the order
 * Serialize writes them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NotificationSamples
{
	public class DefaultSerializer : IPendingNotificationsSerializer
	{
		private const byte Version = 0;
		private readonly string filename;

		public DefaultSerializer(string filename)
		{
			this.filename = filename;
		}

		public void Serialize(IList<PendingNotification> notifications)
		{
			// FileMode.Create replaces any earlier file completely.
			using (var stream = new FileStream(filename, FileMode.Create))
			using (var writer = new BinaryWriter(stream))
			{
				writer.Write(Version);
				writer.Write(notifications.Count);

				foreach (var item in notifications)
				{
					var notification = item.Notification;

					// Nullable values are written as a presence flag, followed by the value only
					// when the flag is true.
					writer.Write(notification.Id.HasValue);

					if (notification.Id.HasValue)
						writer.Write(notification.Id.Value);

					// Null strings are stored as empty ones, so they come back as empty strings
					// rather than null.
					writer.Write(notification.Title ?? "");
					writer.Write(notification.Body ?? "");
					writer.Write(notification.Subtitle ?? "");
					writer.Write(notification.Group ?? "");

					writer.Write(notification.BadgeNumber.HasValue);

					if (notification.BadgeNumber.HasValue)
						writer.Write(notification.BadgeNumber.Value);

					// DeliveryTime must have a value, because .Value throws
					// InvalidOperationException otherwise.
					writer.Write(notification.DeliveryTime.Value.Ticks);
				}
			}
		}

		public IList<IGameNotification> Deserialize(IGameNotificationsPlatform platform)
		{
			// A missing file means nothing was saved and is reported as null rather than as an
			// empty list.
			if (!File.Exists(filename))
				return null;

			using (var stream = new FileStream(filename, FileMode.Open))
			using (var reader = new BinaryReader(stream))
			{
				var version = reader.ReadByte();

				var count = reader.ReadInt32();
				var notifications = new List<IGameNotification>(count);

				for (var i = 0; i < count; ++i)
				{
					var notification = platform.CreateNotification();

					if (reader.ReadBoolean())
						notification.Id = reader.ReadInt32();

					notification.Title = reader.ReadString();
					notification.Body = reader.ReadString();
					notification.Subtitle = reader.ReadString();
					notification.Group = reader.ReadString();

					if (reader.ReadBoolean())
						notification.BadgeNumber = reader.ReadInt32();

					// The ticks are the local time written (the game schedules by DateTime.Now), read back as local.
					notification.DeliveryTime = new DateTime(reader.ReadInt64(), DateTimeKind.Local);

					notifications.Add(notification);
				}

				return notifications;
			}
		}
	}
}
