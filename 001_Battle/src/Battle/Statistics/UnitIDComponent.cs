/*
 * Statistics component; EntityIndex on Value lets entities be looked up by that string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;

namespace Battle.Statistics
{
	[Battle]
	public class UnitIDComponent : IComponent
	{
		[EntityIndex]
		public string Value;
		public string Guid;
	}
}
