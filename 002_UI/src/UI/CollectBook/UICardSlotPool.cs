/*
 * Generic pool of slot components of type T, whose cards are of type K. GetCardSlot pops a pooled
 * slot or has the subclass build a new one, and ReturnCardSlot hides the slot and stacks it for
 * reuse. Subclasses fill the scale, root transform and callback fields they need. The base Destroy
 * clears the stack and references without destroying the pooled objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.CollectBook
{
    public abstract class UICardSlotPool<T, K>
        where T : MonoBehaviour
        where K : MonoBehaviour
    {
        /// <summary>
        /// Prefab wrappers the subclass instantiates from when the stack is empty.
        /// </summary>
        protected Meta.PrefabAsset m_kSlotPrefabAsset;
        protected Meta.PrefabAsset m_kCardPrefabAsset;

        protected Stack<T> m_stackSlotPool;

        protected float m_fSlotScale;


        protected Transform m_kPoolRootTransform;

        protected System.Action<K> m_funOnClickCard;
        protected System.Action<GameObject> m_funcReturnThumbnail;

        public UICardSlotPool(GameObject kSlotPrefab, GameObject kCardPrefab)
        {
            m_stackSlotPool = new Stack<T>();

            m_kSlotPrefabAsset = new Meta.PrefabAsset(kSlotPrefab);
            m_kCardPrefabAsset = new Meta.PrefabAsset(kCardPrefab);
        }

        /// <summary>
        /// Called only when no pooled slot is left; it must return a fully built, usable slot.
        /// </summary>
        protected abstract T CreateCompletedFormCardSlot();

        public virtual T GetCardSlot()
        {
            T kCardSlot = default(T);

            if (m_stackSlotPool.Count > 0)
            {
                kCardSlot = m_stackSlotPool.Pop();
            }
            else
            {
                kCardSlot = CreateCompletedFormCardSlot();
            }

            // Activated on both paths because returned slots were deactivated.
            kCardSlot.gameObject.SetActive(true);

            return kCardSlot;
        }

        public virtual void ReturnCardSlot(T kCardSlot)
        {
            kCardSlot.gameObject.SetActive(false);
            m_stackSlotPool.Push(kCardSlot);
        }

        public virtual void Destroy()
        {
            m_stackSlotPool.Clear();
            m_stackSlotPool = null;

            m_kSlotPrefabAsset = null;
            m_kCardPrefabAsset = null;
            m_fSlotScale = 0.0f;
            m_kPoolRootTransform = null;
            m_funOnClickCard = null;
            m_funcReturnThumbnail = null;
        }
    }
}
