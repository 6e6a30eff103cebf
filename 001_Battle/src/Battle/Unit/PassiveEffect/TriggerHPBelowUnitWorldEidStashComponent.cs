/*
 * Per-trigger sets of world eids keyed by PassiveEffect_TRIGGER; the HashSet values ignore
 * duplicate eids.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using System.Collections.Generic;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerHPBelowUnitWorldEidStashComponent : IComponent
	{
		public Dictionary<PassiveEffect_TRIGGER, HashSet<ObscuredInt>> Dic;
	}
}
