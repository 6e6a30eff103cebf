/*
 * Gives a World entity a set of guide step ID strings; the HashSet keeps each ID once.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using System.Collections.Generic;
using FF.Res;

namespace World.Learn.Guide {
	[World]
	public class StepIDsComponent : IComponent {
		public HashSet<string> Value;
	}

}
