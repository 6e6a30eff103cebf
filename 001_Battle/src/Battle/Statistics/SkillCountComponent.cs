/*
 * Statistics component holding one obscured int Value as a skill count.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace Battle.Statistics
{
	[Battle]
	public class SkillCountComponent : IComponent
	{
		public ObscuredInt Value;
	}
}
