// Missing part of the vendored mobile-notifications sample (NotificationSamples.GameNotificationChannel):
// the description of a notification channel that the manager is initialized with.
namespace NotificationSamples
{
	public struct GameNotificationChannel
	{
		public readonly string Id;
		public readonly string Name;
		public readonly string Description;

		public GameNotificationChannel(string id, string name, string description)
		{
			Id = id;
			Name = name;
			Description = description;
		}
	}
}
