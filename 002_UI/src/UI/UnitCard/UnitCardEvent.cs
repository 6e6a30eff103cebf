/*
 * UnityEvent types for a unit card's pointer input: click, hold, pointer down and up, and the
 * begin, move and end stages of a drag. Hold, begin-drag and drag also pass a Vector3; they are
 * Serializable so the Inspector can show them.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace UI.UnitCard
{
	[Serializable]
	public class UnitCardClickEvent : UnityEvent<UI.UnitCard.UnitCard>
	{
	}
	[Serializable]
	public class UnitCardHoldEvent : UnityEvent<UI.UnitCard.UnitCard, Vector3>
	{
	}
	[Serializable]
	public class UnitCardPointerDownEvent : UnityEvent<UI.UnitCard.UnitCard>
	{
	}
	[Serializable]
	public class UnitCardPointerUpEvent : UnityEvent<UI.UnitCard.UnitCard>
	{
	}
	[Serializable]
	public class UnitCardBeginDragEvent : UnityEvent<UI.UnitCard.UnitCard, Vector3>
	{
	}
	[Serializable]
	public class UnitCardDragEvent : UnityEvent<UI.UnitCard.UnitCard, Vector3>
	{
	}
	[Serializable]
	public class UnitCardEndDragEvent : UnityEvent<UI.UnitCard.UnitCard>
	{
	}
}
