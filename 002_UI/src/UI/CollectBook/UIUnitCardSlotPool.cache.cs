/*
 * Pool of unit card slots for the collect book, built on UICardSlotPool. Initialize stores the
 * parent, slot scale, default unit tree, click handler and thumbnail-return callback, and
 * pre-creates the requested slots. Each slot is paired with a hidden unit card initialized from
 * those values. Returned slots have their card cleared before the base pool reuses them.
 */
using System;
using UnityEngine;
using GameData.JsonObject;

namespace UI.CollectBook
{
    public class UIUnitCardSlotPool : UICardSlotPool<UICollectBookUnitCardSlot, UICollectBookUnitCard>
    {
        /// <summary>
        /// Default data given to every card this pool creates, set in Initialize.
        /// </summary>
        private UnitTree m_kUnitTreeDefaultData = null;

        public UIUnitCardSlotPool(GameObject kSlotPrefab, GameObject kCardPrefab) 
            : base(kSlotPrefab, kCardPrefab)
        {
        }

        public void Initialize(
            int         nAllocCount, 
            Transform   kParnet, 
            float       fSlotScale, 
            UnitTree    kDefaultData, 
            Action<UICollectBookUnitCard> funcOnClickCard, 
            Action<GameObject> funcReturnThumbnail)
        {
            // Set before the loop, since CreateCardSlot and CreateCard read these fields for every
            // slot they build.
            m_kPoolRootTransform    = kParnet;
            m_fSlotScale            = fSlotScale;
            m_kUnitTreeDefaultData  = kDefaultData;
            m_funOnClickCard        = funcOnClickCard;
            m_funcReturnThumbnail   = funcReturnThumbnail;

            UICollectBookUnitCardSlot kCardSlot = null;
            for (int i = 0; i < nAllocCount; ++i)
            {
                // Each pre-created slot already holds its card, so a slot taken from the stack
                // needs only data, not new instances.
                kCardSlot = CreateCompletedFormCardSlot();
                m_stackSlotPool.Push(kCardSlot);
            }
        }

        protected override UICollectBookUnitCardSlot CreateCompletedFormCardSlot()
        {
            UICollectBookUnitCardSlot kCardSlot = CreateCardSlot();
            UICollectBookUnitCard kUnitCard = CreateCard();
            kCardSlot.SetUnitCard(kUnitCard);

            return kCardSlot;
        }

        private UICollectBookUnitCardSlot CreateCardSlot()
        {
            GameObject kSlotObject = m_kSlotPrefabAsset.CreateInst(m_kPoolRootTransform, false);
            UICollectBookUnitCardSlot kCardSlot = kSlotObject.GetComponent<UICollectBookUnitCardSlot>();
            kCardSlot.SetSlotScale(m_fSlotScale);
            kSlotObject.SetActive(false);

            return kCardSlot;
        }

        private UICollectBookUnitCard CreateCard()
        {
            GameObject kCardObject = m_kCardPrefabAsset.CreateInst(m_kPoolRootTransform, false);
            UICollectBookUnitCard kUnitCard = kCardObject.GetComponent<UICollectBookUnitCard>();
            // The card is initialized with the default unit tree and callbacks, then deactivated.
            kUnitCard.Initialize(m_kUnitTreeDefaultData, m_funOnClickCard, m_funcReturnThumbnail);
            kCardObject.SetActive(false);

            return kUnitCard;
        }

        public override void ReturnCardSlot(UICollectBookUnitCardSlot kSlot)
        {
            // The card is cleared before the slot goes back on the stack.
            kSlot.GetUnitCard().Clear();

            base.ReturnCardSlot(kSlot);
        }

        public override void Destroy()
        {
            m_kUnitTreeDefaultData = null;
        }
    }
}
