/*
 * A serializable UnityEvent with one Unit data argument, so its listeners can be assigned in the
 * Inspector.
 */
using System;
using GameData.JsonObject;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace UI.UnitCard
{
	using Unit = GameData.JsonObject.Unit;
	[Serializable]
	public class SetUnitDataEvent : UnityEvent<Unit> {}
}
