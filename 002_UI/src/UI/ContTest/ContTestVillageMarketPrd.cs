using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using FF.World;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using FF.World.Market;
using FENVOLIA.Helper;
using Utilities;

namespace UI.ContTest
{
    public partial class ContTestVillageMarketPrd : MonoBehaviour, IWorldMarketPrdInstListener
    {
        private string _mpGuid;

        public Transform IconBase;
        private IValuIcon _valuIcon;
        public Text ValuText;
        public Text CountText;
        public Text PriceText;
        public AnimationButton BuyButton;

        private WorldEntity _worldAnyEventListenerE;


        private void OnEnable()
        {
            BuyButton.OnClick.AddListener(OnMarketPrdBuyButtonPressed);
        }

        private void OnDisable()
        {
            BuyButton.OnClick.RemoveListener(OnMarketPrdBuyButtonPressed);
        }

        /// <summary>
        /// Returns null until SetMarketPrd has assigned a GUID.
        /// </summary>
        private WorldEntity GetMarketPrdEntity()
        {
            if (string.IsNullOrEmpty(_mpGuid))
                return null;

            return Contexts.World.GetMarketPrdEntity(_mpGuid);
        }

        /// <summary>
        /// The first call takes an icon from the pool and parents it; later calls reuse that icon
        /// and only swap its value.
        /// </summary>
        protected void SetValuIcon(ValuObj valuObj)
        {
            if (_valuIcon == null)
            {
                Icon icon = IconPool.Instance.Get(valuObj);
                icon.transform.SetParent(IconBase, false);

                _valuIcon = (IValuIcon)icon;
            }
            else
            {
                _valuIcon.SetValuObj(valuObj);
            }
        }





        private void Start()
        {
            _worldAnyEventListenerE = Contexts.World.CreateEntity();
        }
        
        private void OnDestroy()
        {
            _worldAnyEventListenerE?.Destroy();
            _worldAnyEventListenerE = null;

            // Unregisters the product listener added in SetMarketPrd; the null-conditional covers
            // a product entity already gone.
            Contexts.World.GetMarketPrdEntity(_mpGuid)?.RemoveWorldMarketPrdInstListener(this, true);
            if (_valuIcon != null)
            {
                // Pooled icons are handed back instead of destroyed so they can be reused.
                GameObjectPool<string, Icon>.Return((Icon)_valuIcon);
                _valuIcon = null;
            }
        }
        
        /// <summary>
        /// Throws on a second call because the listener was already attached to the first product
        /// entity.
        /// </summary>
        public void SetMarketPrd(string mpGuid)
        {
            if (!string.IsNullOrEmpty(_mpGuid))
                throw new System.Exception("reusing SetMarketPrd not supported.");

            _mpGuid = mpGuid;

            WorldEntity mpE = Contexts.World.GetMarketPrdEntity(mpGuid);
            // Count changes on the product entity trigger OnWorldMarketPrdInst, which refreshes
            // the bought count.
            mpE.AddWorldMarketPrdInstListener(this);

            MarketPrdState style = mpE.GetMarketPrdState();

            SetValuIcon(style.dMarketPrd.valu);
            ValuText.text = style.dMarketPrd.valu.ToString();
            PriceText.text = style.PriceValu.ToString();

            UpdateCount();
        }

        private void UpdateCount()
        {
            WorldEntity mpE = Contexts.World.GetMarketPrdEntity(_mpGuid);
            MarketPrdState style = mpE.GetMarketPrdState();

            // Shows "bought / limit", for example "3 / 5", or "3 / UNLIMITED" when the product has
            // no cap.
            string limitCntStr = style.IsLimited
                ? style.LimitCount.ToString()
                : "UNLIMITED";
            CountText.text = $"{style.boughtCnt} / {limitCntStr}";
        }
        
        public void OnWorldMarketPrdInst(WorldEntity entity, FF.Res.Market.MarketPrd inst, int order)
        {
            UpdateCount();
        }
    }
}
