/*
 * Pool of monster card slots. The default card id is fixed at construction. Initialize supplies
 * the cell size, slot scale, parent, click handler and thumbnail-return callback, then pre-creates
 * the requested number of slots, each holding a monster card set up for the collect book. Returned
 * slots are cleaned up before going back to the base pool.
 */
using System;
using UnityEngine;
using GameData.JsonObject;
using UI.CollectBook;
using UI.AlchemistHouse;

namespace UI.CollectBook
{
    public class UIMonsterCardSlotPool : UICardSlotPool<MonsterCardSlot, MonsterCard>
    {
        Vector2 m_vecCellSize           = Vector2.zero;
        /// <summary>
        /// Passed to every card this pool creates, through InitFromCollectBook in CreateCard.
        /// </summary>
        string m_strDefaultItemCardID   = string.Empty;

        public UIMonsterCardSlotPool(GameObject kSlotPrefab, GameObject kCardPrefab, string strDefaultItemCardID) 
            : base(kSlotPrefab, kCardPrefab)
        {
            m_strDefaultItemCardID = strDefaultItemCardID;
        }

        public void Initialize(
            int nAllocCount, 
            Transform kParent, 
            Vector2 vecCellSize, 
            float fSlotScale, 
            Action<MonsterCard> funcOnClickItemCard, 
            Action<GameObject> funcReturnThumbnail)
        {
            m_vecCellSize = vecCellSize;
            m_fSlotScale = fSlotScale;
            m_kPoolRootTransform    = kParent;
            m_funOnClickCard        = funcOnClickItemCard;
            m_funcReturnThumbnail   = funcReturnThumbnail;

            MonsterCardSlot kCardSlot = null;
            for (int i = 0; i < nAllocCount; ++i)
            {
                kCardSlot = CreateCompletedFormCardSlot();
                m_stackSlotPool.Push(kCardSlot);
            }
        }

        protected override MonsterCardSlot CreateCompletedFormCardSlot()
        {
            MonsterCardSlot kCardSlot   = CreateCardSlot();
            MonsterCard kMonsterCard = CreateCard();
            kCardSlot.SetMonsterCard(kMonsterCard);

            return kCardSlot;
        }

        MonsterCardSlot CreateCardSlot()
        {
            GameObject kSlot = m_kSlotPrefabAsset.CreateInst(m_kPoolRootTransform, false);
            MonsterCardSlot kCardSlot = kSlot.GetComponent<MonsterCardSlot>();
            // Every slot gets the cell size and scale given to Initialize, so both must be set
            // before the allocation loop.
            kCardSlot.Initialize(m_vecCellSize, m_fSlotScale);
            kCardSlot.gameObject.SetActive(false);

            return kCardSlot;
        }

        MonsterCard CreateCard()
        {
            // Unlike the slot, the card is instantiated with no parent and is not deactivated
            // here; it is handed to the slot right after.
            GameObject kCard = m_kCardPrefabAsset.CreateInst(null, false);
            MonsterCard kMonsterCard = kCard.GetComponent<MonsterCard>();
            kMonsterCard.InitFromCollectBook(m_strDefaultItemCardID, m_funOnClickCard, m_funcReturnThumbnail);
            
            return kMonsterCard;
        }

        public override void ReturnCardSlot(MonsterCardSlot kSlot)
        {
            // The slot's CleanUp runs first, so the slot is reset before the base pool can hand it
            // out again.
            kSlot.CleanUp();

            base.ReturnCardSlot(kSlot);
        }

        public override void Destroy()
        {
            base.Destroy();
            m_vecCellSize = Vector2.zero;
            m_strDefaultItemCardID = string.Empty;
        }
    }
}
