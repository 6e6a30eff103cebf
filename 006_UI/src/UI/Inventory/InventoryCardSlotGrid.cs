/*
 * Lays out inventory cards in a grid by creating a slot for each entry and placing a card view
 * inside each slot, and resizes and resets its own RectTransform so it can serve as scroll
 * content. Initialize must run before Add, because it creates the card and slot lists and also
 * destroys whatever an earlier fill left behind. Awake records the starting height as the height
 * of one row, along with the column count and the starting y position, and UpdateContentSize and
 * UpdateContentPosition reuse these values.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Inventory
{
    public class InventoryCardSlotGrid : GridLayoutGroup
    {
        [SerializeField]
        private float m_fValuCardSlotScale;
        /// <summary>
        /// Card and slot game objects are kept in separate lists, each gaining one entry per Add,
        /// and CardCount reads the card list.
        /// </summary>
        protected List<GameObject> m_listValuCardSlots;
        protected List<GameObject> m_listValuCards;
        private Action<ValuObj> m_funcOnClickCard;
        private RectTransform m_kContentTransform;
        private float m_fOneRowHeight;
        private float m_fFixedColumnCount;
        private float m_fDefaultContentPosY;

        public int CardCount
        {
            get { return m_listValuCards.Count; }
        }

        protected override void Awake()
        {
            base.Awake();

            m_kContentTransform = gameObject.GetComponent<RectTransform>();
            // The height the content has at start-up is taken as the height of one row, and
            // UpdateContentSize multiplies it.
            m_fOneRowHeight = m_kContentTransform.sizeDelta.y;
            m_fFixedColumnCount = constraintCount;
            m_fDefaultContentPosY = m_kContentTransform.localPosition.y;
        }

        public void Initialize(Action<ValuObj> funcOnClickCard)
        {
            m_funcOnClickCard = funcOnClickCard;
                
            if (m_listValuCards == null)
            {
                m_listValuCards = new List<GameObject>();
            }
            else
            {
                foreach (var card in m_listValuCards)
                {
                    Destroy(card);
                }
                m_listValuCards.Clear();
            }

            if (m_listValuCardSlots == null)
            {
                m_listValuCardSlots = new List<GameObject>();
            }
            else
            {
                foreach (var slot in m_listValuCardSlots)
                {
                    Destroy(slot);
                }
                m_listValuCardSlots.Clear();
            }
        }

        private InventoryCardSlot CreateInventoryCardSlot(ValuObj valuObj)
        {
            var prefab = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/InventoryCardSlot");
            var go = prefab.CreateInst(transform, false);
            var slot = go.GetComponent<InventoryCardSlot>();
            // Every slot gets the same click callback and scale, so Initialize must have set the
            // callback before any Add.
            slot.Initialize(valuObj, m_funcOnClickCard, m_fValuCardSlotScale);
            m_listValuCardSlots.Add(go);

            return slot;
        }

        public void Add(ValuObj kValuObj)
        {
            var cardSlot = CreateInventoryCardSlot(kValuObj);
            // The card is built under the slot's own Slot transform, and SetCard then records it
            // and moves it to the first child position there.
            var card     = ValuCardGrid.CreateValuCardByInventory(kValuObj, cardSlot.Slot.transform);
            var cardCtrl = card.GetComponent<ValuCard>();
            
            cardSlot.SetCard(cardCtrl); 

            m_listValuCards.Add(card);
        }

        public void UpdateContentSize()
        {
            var vec = m_kContentTransform.sizeDelta;
            // The height counts the rows beyond the first. For example, 11 cards in 5 columns give
            // 11/5 = 2, while 10 cards give 10/5 = 2, minus one for the exact fit, so 1. The x
            // size is set to 0.
            int height = (m_listValuCards.Count / (int)m_fFixedColumnCount);
            if (m_listValuCards.Count % (int)m_fFixedColumnCount == 0)
            {
                height--;
            }

            vec = new Vector2(0, m_fOneRowHeight * height);
            m_kContentTransform.sizeDelta = vec;
        }

        public void UpdateContentPosition()
        {
            var vec = m_kContentTransform.localPosition;
            // Only y goes back to the value read in Awake, and x and z are kept.
            vec = new Vector3(vec.x, m_fDefaultContentPosY, vec.z);
            m_kContentTransform.localPosition = vec;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_listValuCards.Clear();
            m_listValuCardSlots.Clear();
            m_funcOnClickCard = null;

            foreach (var card in m_listValuCards)
            {
                Destroy(card);
            }
            m_listValuCards.Clear();

            foreach (var slot in m_listValuCardSlots)
            {
                Destroy(slot);
            }
            m_listValuCardSlots.Clear();

            m_listValuCardSlots = null;
            m_listValuCards = null;
        }
    }
}
