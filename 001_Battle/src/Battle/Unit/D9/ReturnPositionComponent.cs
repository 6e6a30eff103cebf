/*
 * D9 component: EntityIndex allows many entities per D9UnitEid, PrimaryEntityIndex only one per
 * OwnerUnitEid; Self events notify that entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Battle.Unit.D9
{
	[Battle]
	[Event(EventTarget.Self)]
	public class ReturnPositionComponent : IComponent
	{
		[EntityIndex]
		public int D9UnitEid;
		[PrimaryEntityIndex]
		public int OwnerUnitEid;
	}
}
