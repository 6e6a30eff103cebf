/*
 * Sound request with an ID and a delay; EventTarget.Any lets global listeners react when it is
 * set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Sound
{
	[Battle]
	[Event(EventTarget.Any)]
	public class EffectComponent : IComponent
	{
		public string SoundID;
		public float Delay;
	}
}
