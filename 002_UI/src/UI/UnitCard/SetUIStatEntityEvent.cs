/*
 * A serializable UnityEvent with one WorldEntity argument, so its listeners can be assigned in the
 * Inspector.
 */
using System;
using UnityEngine.Events;

namespace UI.UnitCard
{
	[Serializable]
	public class SetUIStatEntityEvent : UnityEvent<WorldEntity>
	{
	}
}
