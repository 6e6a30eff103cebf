/*
 * Turns the serialized list of slot GameObjects into UIUnitTreeSlot records of card, button and
 * badge, kept in the same order, and exposes them by index. Initialize must be called before
 * SlotObjects, Count or the indexer is used, because the list is only created there;
 * UICollectBookUnitTree calls it as soon as it finds this component.
 */
using System;
using System.Collections.Generic;
using UI.Badge;
using UI.UnitCard.Valu;
using UnityEngine;
using UnityEngine.UI;

namespace UI.CollectBook
{
	/// <summary>
	/// Plain serializable holder for one slot's card, button and badge.
	/// </summary>
	[Serializable]
	public class UIUnitTreeSlot
	{
		public ValuUnitCard m_kUnitTreeCard;
		public Button SlotButton;
		public BadgeDot m_kBadge;

		public UIUnitTreeSlot(ValuUnitCard kCard, Button kButton, BadgeDot kBadge)
		{
			m_kUnitTreeCard = kCard;
			SlotButton = kButton;
			m_kBadge = kBadge;
		}
	}

	public class UICollectBookUnitTreeSlotObjects : MonoBehaviour
	{	//UIUnitTreeSlot클래스 자체가 컴포넌트가 아니므로, GameObject 리스트로 받아오고 각 index의 내부 컴포넌트들을 가져오는
		//방식으로 하였음.
		[SerializeField]
		public LocalizedText m_kUnitNameText;
		[SerializeField]
		public ScrollRect m_kScrollRect;

		[SerializeField]
		public RectTransform m_kScrollContentTransform;

		[SerializeField]
		public List<GameObject> m_listUnitTreeSlots;

		private List<UIUnitTreeSlot> m_listUnitTreeSlotObjects;

		public UIUnitTreeSlot this[int nIndex] => m_listUnitTreeSlotObjects[nIndex];
		public List<UIUnitTreeSlot> SlotObjects => m_listUnitTreeSlotObjects;
		public int Count => m_listUnitTreeSlotObjects.Count;

		public void Initialize()
		{
			int nSlotCount = m_listUnitTreeSlots.Count;
			ValuUnitCard kTreeCard = null;
			Button kSlotButton = null;

			UIUnitTreeSlot kUnitTreeSlot = null;
			BadgeDot kBadge = null;

			m_listUnitTreeSlotObjects = new List<UIUnitTreeSlot>(nSlotCount);
			for (int i = 0; i < nSlotCount; i++)
			{
				GameObject kSlotObject = m_listUnitTreeSlots[i];
				// Each lookup takes the first matching component on the slot object or its
				// children, so one card, one button and one badge per slot are expected.
				kTreeCard = kSlotObject.GetComponentInChildren<ValuUnitCard>();
				kSlotButton = kSlotObject.GetComponentInChildren<Button>();
				kBadge = kSlotObject.GetComponentInChildren<BadgeDot>();

				kUnitTreeSlot = new UIUnitTreeSlot(kTreeCard, kSlotButton, kBadge);

				// List position matches the slot's position in m_listUnitTreeSlots, which
				// UICollectBookUnitTree maps to rarity.
				m_listUnitTreeSlotObjects.Add(kUnitTreeSlot);
			}
		}

		private void OnDestroy()
		{
			m_listUnitTreeSlots.Clear();
			m_listUnitTreeSlots = null;

			for (int i = 0; i < m_listUnitTreeSlotObjects.Count; i++)
			{
				m_listUnitTreeSlotObjects[i] = null;
			}

			m_listUnitTreeSlotObjects.Clear();
			m_listUnitTreeSlotObjects = null;

			m_kScrollRect = null;
		}
	}
}
