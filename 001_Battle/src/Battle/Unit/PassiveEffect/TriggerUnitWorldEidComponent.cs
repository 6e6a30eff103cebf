/*
 * Set of obscured int unit world eids; the HashSet holds each eid only once.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Collections.Generic;

namespace Battle.Unit.PassiveEffect
{
	[Battle]
	public class TriggerUnitWorldEidComponent : IComponent
	{
		public HashSet<ObscuredInt> WorldEids;
	}
}
