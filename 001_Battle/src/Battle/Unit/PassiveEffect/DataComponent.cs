/*
 * Passive effect component referencing its game-data PassiveEffect definition through GDPsvEff.
 */
using Entitas;
using GameData.JsonObject;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class DataComponent : IComponent
	{
		public GameData.JsonObject.PassiveEffect GDPsvEff;
	}
}
