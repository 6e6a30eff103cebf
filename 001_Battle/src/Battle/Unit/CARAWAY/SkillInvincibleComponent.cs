/*
 * Field-less flag component in the CARAWAY unit namespace, used by presence.
 */
using Entitas;

namespace Battle.Unit.CARAWAY
{
	[Battle]
	public class SkillInvincibleComponent : IComponent
	{
	}
}
