/*
 * Per-trigger counts in a dictionary from PassiveEffect_TRIGGER data to obscured ints, with one
 * entry per key.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using System.Collections.Generic;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerCountStashComponent : IComponent
	{
		public Dictionary<PassiveEffect_TRIGGER, ObscuredInt> Dic;
	}
}
