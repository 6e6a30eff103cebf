/*
 * OJ field-less flag component named for using a skill on an enemy.
 */
using Entitas;

namespace Battle.Unit.OJ
{
	[Battle]
	public class UsingSkillToEnemyComponent : IComponent
	{
	}
}
