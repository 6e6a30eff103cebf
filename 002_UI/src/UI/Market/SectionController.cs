/*
 * Shows only the MarketItem children that report themselves available. On each enable it moves
 * back to its local origin, registers its game object with the event manager for
 * ISectionControllEvent, and refreshes. It drops the registration on disable, and a
 * RefreshByTimeout event runs the same check again.
 */
using UnityEngine;

namespace UI.Market
{
    public class SectionController : MonoBehaviour,ISectionControllEvent
    {
        private MarketItem[] _marketItems;

        protected virtual void Awake()
        {
            // The children are cached once, so items that Refresh hides stay in the array and can
            // be shown again later.
            _marketItems = GetComponentsInChildren<MarketItem>();
        }

        protected virtual void OnEnable()
        {
            transform.localPosition = Vector3.zero;
            FF.GameInst.EventManager.StartListening<ISectionControllEvent>(gameObject);

            Refresh();
        }
        
        protected virtual void OnDisable()
        {
            FF.GameInst.EventManager.StopListening<ISectionControllEvent>(gameObject);
        }
        
        protected virtual void Start()
        {
            if (_marketItems == null)
            {
                _marketItems = GetComponentsInChildren<MarketItem>();
            }
        }

        protected virtual void Refresh()
        {
            foreach (var checker in _marketItems)
            {
                // Destroyed items compare equal to null in Unity and are skipped.
                if (checker == null)
                {
                    continue;
                }

                checker.gameObject.SetActive(checker.IsAvail());
            }
        }

        void ISectionControllEvent.RefreshByTimeout()
        {
            Refresh();
        }
    }
}
