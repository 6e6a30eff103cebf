/*
 * Pool of relic card slots. Initialize records the parent, slot scale, default relic, click
 * handler and thumbnail-return callback. It then pre-creates the requested number of slots, each
 * paired with a hidden relic card already initialized for the collect book. A returned slot has
 * its card cleared before the base pool takes it back.
 */
using System;
using UnityEngine;
using GameData.JsonObject;
using UI.CollectBook;
using UI.Museum;

namespace UI.CollectBook
{
    public class UIRelicCardSlotPool : UICardSlotPool<RelicCardSlot, RelicCard>
    {
        /// <summary>
        /// Every card this pool creates starts from this relic; UICollectBookRelicCardSlotGrid
        /// passes the first relic in its list.
        /// </summary>
        private Relic m_kRelicDefaultData = null;

        public UIRelicCardSlotPool(GameObject kSlotPrefab, GameObject kCardPrefab) 
            : base(kSlotPrefab, kCardPrefab)
        {
        }

        public void Initialize(
            int             nAllocCount, 
            Transform       kParent, 
            float           fSlotScale, 
            Relic           kDefaultData, 
            Action<RelicCard>  funcOnClickCard, 
            Action<GameObject> funcReturnThumbnail)
        {
            // These fields must be set before the loop, because CreateCardSlot and CreateCard read
            // them.
            m_kPoolRootTransform    = kParent;
            m_fSlotScale            = fSlotScale;
            m_kRelicDefaultData     = kDefaultData;
            m_funOnClickCard        = funcOnClickCard;
            m_funcReturnThumbnail   = funcReturnThumbnail;

            RelicCardSlot kCardSlot = null;
            for (int i = 0; i < nAllocCount; ++i)
            {
                kCardSlot = CreateCompletedFormCardSlot();
                m_stackSlotPool.Push(kCardSlot);
            }
        }

        protected override RelicCardSlot CreateCompletedFormCardSlot()
        {
            RelicCardSlot kCardSlot     = CreateCardSlot();
            RelicCard kRelicCard        = CreateCard();
            kCardSlot.SetRelicCard(kRelicCard, true);

            return kCardSlot;
        }

        RelicCardSlot CreateCardSlot()
        {
            // Slot and card are both created under the pool root and deactivated; the relic grid
            // activates the card when it shows it.
            GameObject kSlotObject = m_kSlotPrefabAsset.CreateInst(m_kPoolRootTransform, false);
            RelicCardSlot kCardSlot = kSlotObject.GetComponent<RelicCardSlot>();
            kCardSlot.SetSlotScale(m_fSlotScale);
            kSlotObject.SetActive(false);

            return kCardSlot;
        }

        RelicCard CreateCard()
        {
            GameObject kCardObject = m_kCardPrefabAsset.CreateInst(m_kPoolRootTransform, false);
            RelicCard kRelicCard = kCardObject.GetComponent<RelicCard>();
            kRelicCard.InitializeByCollectBook(m_kRelicDefaultData, m_funOnClickCard, m_funcReturnThumbnail);
            kCardObject.SetActive(false);

            return kRelicCard;
        }

        public override void ReturnCardSlot(RelicCardSlot kSlot)
        {
            // The card is cleared before the slot goes back on the stack.
            kSlot.GetRelicCard().Clear();
            base.ReturnCardSlot(kSlot);
        }

        public override void Destroy()
        {
            base.Destroy();
            m_kRelicDefaultData = null;
        }
    }
}
