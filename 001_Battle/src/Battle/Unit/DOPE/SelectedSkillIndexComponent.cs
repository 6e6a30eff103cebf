/*
 * DOPE component holding a plain int Value as the selected skill index.
 */
using Entitas;
using UnityEngine;

namespace Battle.Unit.DOPE
{
	[Battle]
	public class SelectedSkillIndexComponent : IComponent
	{
		public int Value;
	}
}
