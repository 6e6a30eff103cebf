/*
 * Trigger tied to a RelicSet data object and an obscured int Index.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerRelicSetDataComponent : IComponent
	{
		public RelicSet Data;
		public ObscuredInt Index;
	}
}
