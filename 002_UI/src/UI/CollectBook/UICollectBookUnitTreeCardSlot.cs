/*
 * Binds one unit tree slot's card, button and badge dot, shows a UnitTree entry on the card and
 * reports clicks with that entry to the callback given in Initialize. ShowCard must run before a
 * click, because OnClickCard passes the entry stored there.
 */
using System;
using UI.UnitCard.Valu;
using GameData.JsonObject;
using UI.Badge;
using UnityEngine;
using UnityEngine.UI;

namespace UI.CollectBook
{
	using Unit = GameData.JsonObject.Unit;
	public class UICollectBookUnitTreeCardSlot
	{
		private ValuUnitCard m_kUnitTreeCard;
		private Button m_kButton;
		private BadgeDot m_kBadgeDot;

		private EUnitTreeSlotRarityType m_eRarirtyType = EUnitTreeSlotRarityType.NONE;
		private UnitTree m_kUnitTreeInfo;
		private Action<UnitTree> m_funcOnClickCard; //카드 눌렀을 때 호출할 함수
		
		public void Initialize(EUnitTreeSlotRarityType eRarityType, UIUnitTreeSlot kUnitTreeSlot, Action<UnitTree> funcOnClickCard)
		{
			m_kUnitTreeCard = kUnitTreeSlot.m_kUnitTreeCard;
			m_kButton = kUnitTreeSlot.SlotButton;
			m_kBadgeDot = kUnitTreeSlot.m_kBadge;

			m_eRarirtyType = eRarityType;
			m_funcOnClickCard = funcOnClickCard;

			BindButtonListener();
		}

		private void BindButtonListener()
		{
			m_kButton.onClick.AddListener(OnClickCard);
		}

		public void ShowCard(UnitTree kUnitTreeInfo)
		{
			m_kUnitTreeInfo = kUnitTreeInfo;

			Unit kUnitInfo = Contexts.GameData.Get<Unit>(kUnitTreeInfo.unitID);
			m_kUnitTreeCard.Initialize(kUnitInfo);
			UpdateBadge(kUnitInfo);
		}

		public void UpdateBadge(Unit kUnitInfo)
		{
			var rewardIDs = Contexts.World.worldColBookUnitOpenReward.UnitIDs;
            // heroCount comes from the hero stats of this unit's id_s; a value above zero means
            // the unit is held.
            int heroCount = Contexts.World.GetHeroStatsUnitEntity(kUnitInfo.id_s).worldHeroStatsUnitValues.Value.@get;
            bool isBadgeOn = false;

            // 보유 중이고 아직 보상을 받지 않은 유닛이면 badge 표시
            if (heroCount > 0 && !rewardIDs.Contains(kUnitInfo.id_s))
                isBadgeOn = true;

            // Example: a count of 2 with the unit absent from the reward list turns the dot on; a
            // count of 0, or a unit already in the list, turns it off.
            m_kBadgeDot.SetManualOn(isBadgeOn);
		}

		private void OnClickCard()
		{
			m_funcOnClickCard.Invoke(m_kUnitTreeInfo);
		}

		public void Clear()
		{
			m_kUnitTreeCard.Clear();
		}
		
		public void Destory()
		{
			// Removes every listener on the button, including the OnClickCard handler bound in
			// Initialize.
			m_kButton.onClick.RemoveAllListeners();
			m_kButton = null;
			m_kUnitTreeCard = null;
			m_kUnitTreeInfo = null;
			m_funcOnClickCard = null;
			m_kBadgeDot = null;
		}
	}
}
