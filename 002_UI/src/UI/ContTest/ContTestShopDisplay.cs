using FF;
using static FF.Res.Shop;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    /// <summary>
    /// Shows the world counters for one shop display and refreshes them on any shop display change
    /// while enabled.
    /// </summary>
    public class ContTestShopDisplay : ContTestWindowBase, IWorldShopAnyDisplayListener
    {
        private ShopDisplay _dDisplay;
        public Text TitleText;
        
        public Text OpenIDText;
        public Text CountInfoText;
        public Text StepInfoText;
        
        public GameObject ShopPrds;
        
        protected void OnEnable()
        {
            // The listener exists only while the panel is enabled, so a hidden panel gets no
            // updates.
            Contexts.World.worldListenerUIEntity.AddWorldShopAnyDisplayListener(this);
        }

        protected void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldShopAnyDisplayListener(this, true);
        }

        public void SetDisplay(string displayID)
        {
            TitleText.text = $"ShopDisplay: {displayID}";
            _dDisplay = Contexts.GameData.Get<ShopDisplay>(displayID);
            
            UpdateStatTexts();

            var shopPrds = Contexts.GameData.GetList<ShopPrd>(displayID);
            foreach (var shopPrd in shopPrds)
            {
                var entity = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Shop/ShopPrd").CreateInst(ShopPrds.transform);
                entity.GetComponent<ContTestShopPrd>().SetShopPrd(shopPrd.id);

            }
        }

        private void UpdateStatTexts()
        {
            // This guards events that arrive before SetDisplay has assigned a display.
            if(_dDisplay == null)
                return;
                
            var wShopDisplay = Contexts.World.GetShopDisplayEntity(_dDisplay.id);
            // A display with no world record yet shows "_INITIAL_" as its open id.
            OpenIDText.text = wShopDisplay.hasWorldShopDisplay ? wShopDisplay.worldShopDisplay.Value.openID : "_INITIAL_";

            int loopCount = Contexts.World.GetShopDisplayLoopCount(_dDisplay.id);
            int stepIdx = Contexts.World.GetShopDisplayStepIdx(_dDisplay.id);
            int maxCount = _dDisplay.buyCount;
            int maxStep = _dDisplay.stepCount;
            
            // For unlimited displays the buyCount value is ignored and "UNLIMITED" is shown
            // instead.
            string maxCntStr = _dDisplay.IsCountUnlimited ? "UNLIMITED" : $"{maxCount}";
            
            CountInfoText.text = $"{loopCount} / {maxCntStr}";
            StepInfoText.text = $"{stepIdx} / {maxStep}";            
        }

        /// <summary>
        /// Any display change refreshes this panel, even one for a different display id.
        /// </summary>
        public void OnWorldShopAnyDisplay(WorldEntity entity, Display value)
        {
            UpdateStatTexts();
        }
    }
}
