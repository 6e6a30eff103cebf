/*
 * HANNAH component listing target unit eids as obscured ints; a List keeps order and duplicates.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Collections.Generic;

namespace Battle.Unit.HANNAH
{
	[Battle]
	public class TypeASkillTargetListComponent : IComponent
	{
		public List<ObscuredInt> UnitEids;
	}
}
