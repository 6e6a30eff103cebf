/*
 * Per-trigger timers in a dictionary mapping PassiveEffect_TRIGGER data to obscured float values.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using System.Collections.Generic;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerTimerStashComponent : IComponent
	{
		public Dictionary<PassiveEffect_TRIGGER, ObscuredFloat> Dic;
	}
}
