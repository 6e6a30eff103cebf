/*
 * Test component for an area at Pos with separate Radius and YRadius, raised to any-target
 * listeners.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Numerics;

namespace Battle.Test
{
	[Battle]
	[Event(EventTarget.Any)]
	public class EffectiveAreaComponent : IComponent
	{
		public Vector2 Pos;
		public float Radius;
		public float YRadius;
	}
}
