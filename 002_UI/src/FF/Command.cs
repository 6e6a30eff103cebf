/*
 * Base for actions run through Execute that announce completion by raising ExecutedEvent.
 */
using System;

namespace FF
{
	public abstract class Command
	{
		public abstract void Execute();

		public event EventHandler ExecutedEvent;

		protected void TriggerExecutedEvent()
		{
			if (ExecutedEvent == null)
			{
				return;
			}

			ExecutedEvent(this, EventArgs.Empty);
		}
	}
}
