/*
 * Shows one inventory card inside a grid cell, passes clicks on it to a callback, and drives a
 * badge dot that lights up when a card-pack item can be used. Initialize supplies the item and the
 * callback, and SetCard attaches the card view. While the slot is enabled, it listens for
 * inventory count changes and refreshes the badge only when the change is for its own item.
 */
using System;
using UI.Badge;
using UI.Icons;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Inventory
{
    public class InventoryCardSlot : ValuCardSlot, IWorldInvenAnyItemCountListener
    {
        [SerializeField] Button m_kButton;
        [SerializeField] BadgeDot m_kBadge;
        private ValuObj m_kValuObj;
        private Action<ValuObj> m_funcOnClickCard;

        private void Awake()
        {
            m_kButton.onClick.AddListener(OnClickCard);

            // The badge is switched to manual mode and forced off here, so it shows nothing until
            // UpdateUsableBadge decides otherwise.
            if (m_kBadge)
            {
                m_kBadge.Manual = true;
                m_kBadge.SetManualOn(false);
            }
        }

        private void OnEnable()
        {
            //사용 가능 뱃지 업데이트 처리
            UpdateUsableBadge();

            // The badge is refreshed before subscribing because no count events arrive while the
            // slot is disabled, so changes made in the meantime would otherwise be missed.
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
        }

        private void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
        }

        public void Initialize(ValuObj kValuObj, Action<ValuObj> funcOnClickCard, float fSlotScale)
        {
            m_kValuObj = kValuObj;
            m_funcOnClickCard = funcOnClickCard;
            Slot.transform.localScale = new Vector3(fSlotScale, fSlotScale, fSlotScale);
            m_kButton.transform.localScale = new Vector3(fSlotScale, fSlotScale, fSlotScale);

            UpdateUsableBadge();
        }

        public void SetCard(ValuCard card)
        {
            _card = card;
            // Passing false keeps the card's local layout rather than its world position, and
            // making it the first sibling places it behind the slot's other children.
            card.transform.SetParent(Slot.transform, false);
            card.transform.SetAsFirstSibling();
        }
        
        //사용 가능 뱃지 업데이트 처리
        void UpdateUsableBadge()
        {
            if (!m_kBadge)
            {
                return;
            }

            //아이템 밸류가 있고 아이템 타입은 아래 정의되어있음.
            if (m_kValuObj == null || m_kValuObj.Category != Category.ITM)
            {
                return;
            }

            var itemEntity = Contexts.World.GetItemEntity(m_kValuObj.ITM.itemID);
            var cItem      = Contexts.GameData.GetItem(m_kValuObj.ITM.itemID);
            // Only card packs set the badge, which turns on once the owned count reaches gpCount.
            // For example, 5 owned with a gpCount of 5 lights it, but 4 does not. Other categories
            // leave the badge as it was.
            switch (cItem.Category)
            {
                case GameEnums.ItemCategory.CardPack:
                {
                    m_kBadge.SetManualOn(itemEntity.worldInvenItemCount.Value >= cItem.gpCount);
                }
                    break;
            }
        }

        private void OnClickCard()
        {
            m_funcOnClickCard(m_kValuObj);
        }

        private void OnDestroy()
        {
            CleanUp();
            
            m_kButton.onClick.RemoveAllListeners();
            m_kValuObj = null;
            m_funcOnClickCard = null;
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            if (m_kValuObj != null && 
                m_kValuObj.Category == Category.ITM &&
                entity.hasWorldInvenItemID &&
                entity.worldInvenItemID.Value == m_kValuObj.ITM.itemID)
            {
                UpdateUsableBadge();
            }
        }
    }
}
