/*
 * Pool of gear card slots for the collect book. Each pooled slot is built with a card whose prefab
 * GearCard component is swapped for a UICollectBookGearCard initialized from it. The new card also
 * gets default gear data, a click handler and a callback that takes back reusable card elements.
 * Returning a slot hands those elements back and clears the card before the base pool takes it.
 */
using UnityEngine;
using System;
using GameData.JsonObject;
using UI.Blacksmith;

namespace UI.CollectBook
{
    public class UIGearCardSlotPool : UICardSlotPool<GearCardSlot, GearCard>
    {
        private GameData.JsonObject.Gear      m_kGearDefaultData    = null;
        private Action<GearCardReuseElement>  m_funcReturnReuseObjects = null;

        public UIGearCardSlotPool(GameObject kSlotPrefab, GameObject kCardPrefab) : base(kSlotPrefab, kCardPrefab)
        {
        }

        public void Initialize(
            int nAloocCount, 
            Transform kPoolParent, 
            float fSlotScale, 
            GameData.JsonObject.Gear kDefaultData, 
            Action<GearCard> funcOnClickCard, 
            Action<GearCardReuseElement> funcReturnReuseObjects)
        {
            m_kPoolRootTransform = kPoolParent;
            m_fSlotScale = fSlotScale;
            m_kGearDefaultData = kDefaultData;
            m_funOnClickCard = funcOnClickCard;
            m_funcReturnReuseObjects = funcReturnReuseObjects;

            GearCardSlot kCardSlot = null;
            // Pre-creates nAloocCount finished slots and pushes them on the pool's stack, so early
            // requests need no instantiation.
            for (int i = 0; i < nAloocCount; ++i)
            {
                kCardSlot = CreateCompletedFormCardSlot();
                m_stackSlotPool.Push(kCardSlot);
            }
        }

        protected override GearCardSlot CreateCompletedFormCardSlot()
        {
            GearCardSlot kCardSlot = CreateCardSlot();
            GearCard kGearCard = CreateCard();
            kCardSlot.SetGearCardByCollectBook(kGearCard);

            return kCardSlot;
        }

        private GearCardSlot CreateCardSlot()
        {
            GameObject kSlotObject = m_kSlotPrefabAsset.CreateInst(m_kPoolRootTransform, false);
            GearCardSlot kCardSlot = kSlotObject.GetComponent<GearCardSlot>();
            kCardSlot.SetSlotScale(m_fSlotScale);
            kSlotObject.SetActive(false);

            return kCardSlot;
        }

        private GearCard CreateCard()
        {
            GameObject kCardObject = m_kCardPrefabAsset.CreateInst(m_kPoolRootTransform, false);
            GearCard kOrijinGearCard = kCardObject.GetComponent<GearCard>();

            // The new component copies its setup from the prefab's GearCard. Object.Destroy is
            // deferred to the end of the frame, so the original is still intact while Initialize
            // reads it.
            UICollectBookGearCard kGearCard = kCardObject.AddComponent<UICollectBookGearCard>();
            kGearCard.Initialize(kOrijinGearCard, m_kGearDefaultData, m_funOnClickCard, m_funcReturnReuseObjects);
            
            kCardObject.SetActive(false);
            GameObject.Destroy(kOrijinGearCard);

            return kGearCard;
        }

        public override void ReturnCardSlot(GearCardSlot kCardSlot)
        {
            // The cast holds only for slots built by this pool, since CreateCard is what attaches
            // a UICollectBookGearCard.
            UICollectBookGearCard kCollectBookGearCard = (UICollectBookGearCard)kCardSlot.GetGearCard();
            // Element objects are handed back before the card is cleared, and only then does the
            // slot go back on the stack.
            kCollectBookGearCard.ReturnReuseCardElementObject();
            kCollectBookGearCard.ClearGearCard();

            base.ReturnCardSlot(kCardSlot);
        }

        public override void Destroy()
        {
            base.Destroy();

            m_kGearDefaultData = null;
            m_funcReturnReuseObjects = null;
        }
    }
}
