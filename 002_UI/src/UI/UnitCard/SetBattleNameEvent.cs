/*
 * A serializable UnityEvent with one string argument, so its listeners can be assigned in the
 * Inspector.
 */
using System;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace UI.UnitCard
{
	[Serializable]
	public class SetBattleNameEvent : UnityEvent<string> {}
}
