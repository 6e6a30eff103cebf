/*
 * CARMELITA component keeping a plain float Value as a previous Y position.
 */
using Entitas;
using UnityEngine;

namespace Battle.Unit.CARMELITA
{
	[Battle]
	public class PrevYPosComponent : IComponent
	{
		public float Value;
	}
}
