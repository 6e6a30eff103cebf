/*
 * Owner TeamType, indexed so that passive effects can be looked up per team.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class OwnerPartyTeamComponent : IComponent
	{
		[EntityIndex]
		public TeamType Value;
	}
}
