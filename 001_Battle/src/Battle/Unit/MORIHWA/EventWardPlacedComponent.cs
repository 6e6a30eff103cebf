/*
 * MORIHWA event component carrying an obscured ward duration; the Self event alerts that entity's
 * own listeners.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit.MORIHWA
{
	[Battle]
	[Event(EventTarget.Self)]
	public class EventWardPlacedComponent : IComponent
	{
		public ObscuredFloat WardDuration;
	}
}
