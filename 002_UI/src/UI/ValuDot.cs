/*
 * Turns a dot Image on when a currency or item amount reaches a limit, or when a supplied check
 * returns true. Setup methods store the limit or check, evaluate once straight away and register
 * on the shared UI listener entity. Its vault and item-count events then evaluate the dot again.
 * Awake must have run before any Setup call, since the image is fetched there.
 */
using UnityEngine;
using UnityEngine.UI;
using FF;

namespace ui
{
    public class ValuDot : MonoBehaviour, IWorldAnyVaultValueListener, IWorldInvenAnyItemCountListener
    {
        public delegate bool ValuDotHandler();
        /// <summary>
        /// When set, this check decides the dot and any limit is ignored.
        /// </summary>
        private event ValuDotHandler _checkValuDot;
        
        private long _currencyLimit;
        private CrnType _crnType;
        private string _itemID;
        private int _itemLimit;
        private Image _dotImage;

        private void Awake() {
            _dotImage = GetComponent<Image>();
        }
        
        public void SetupCurrency(CrnType crnType, int currencyLimit)
        {
            // The dot shows once the amount reaches the limit, e.g. with limit 100 an amount of
            // 150 turns it on and 99 turns it off.
            _currencyLimit = currencyLimit;
            AddCurrencyListeners(crnType);
            InitialUpdateByCurrency(crnType);
        }
        
        public void SetupCurrency(CrnType crnType, ValuDotHandler customHandler)
        {
            _checkValuDot = customHandler;
            AddCurrencyListeners(crnType);
            InitialUpdateByCurrency(crnType);
        }
        
        void InitialUpdateByCurrency(CrnType crnType)
        {
            long currencyAmount = Contexts.World.GetVaultCurrency(crnType);
            UpdateByCurrency(currencyAmount);
        }
        
        public void SetupItem(string itemID, int itemLimit)
        {
            _itemID = itemID;
            _itemLimit = itemLimit;
            
            // The current count is read and applied before the listener is added.
            int count = Contexts.World.GetItemEntity(itemID).worldInvenItemCount.Value;
            UpdateByItem(itemID, count);
            
            AddItemListener();
        }
        
        public void SetupItem(ValuDotHandler customHandler)
        {
            _checkValuDot = customHandler;
            _dotImage.enabled = _checkValuDot() == true;
            AddItemListener();
        }

        void AddCurrencyListeners(CrnType crnType)
        {
            _crnType = crnType;
            var listenerE = Contexts.World.worldListenerUIEntity;
            listenerE.AddWorldAnyVaultValueListener(this);
        }

        void AddItemListener()
        {
            var listenerE = Contexts.World.worldListenerUIEntity;
            listenerE.AddWorldInvenAnyItemCountListener(this);
        }

        void OnDestroy() {
            // Each listener is removed only if its component is present on the shared entity.
            if(Contexts.World.worldListenerUIEntity.hasWorldAnyVaultValueListener) Contexts.World.worldListenerUIEntity.RemoveWorldAnyVaultValueListener(this);
            if(Contexts.World.worldListenerUIEntity.hasWorldInvenAnyItemCountListener) Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
        }

        public void OnWorldAnyVaultValue(WorldEntity entity, FF.Res.VaultCrn Value)
        {
            // The event value is ignored and the stored currency's amount is read again.
            UpdateByCurrency(Contexts.World.GetVaultCurrency(_crnType));
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int Value)
        {
            UpdateByItem(entity.worldInvenItemID.Value, Value);
        }

        void UpdateByCurrency(long value)
        {
            if(_checkValuDot != null)
            {
                _dotImage.enabled = _checkValuDot() == true;
                return;
            }
            _dotImage.enabled = _currencyLimit <= value;
        }

        void UpdateByItem(string itemID, int count)
        {
            if(_checkValuDot != null)
            {
                _dotImage.enabled = _checkValuDot() == true;
                return;
            }
            // Item events for other items leave the dot as it is.
            if(_itemID == itemID) _dotImage.enabled = _itemLimit <= count;
        }
    }
}
