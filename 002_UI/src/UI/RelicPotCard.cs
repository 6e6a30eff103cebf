/*
 * Displays an inventory item as a relic pot card with its name, set icon and count. Init(ValuObj)
 * takes the count from the given value and never updates it. Init(string) reads the count from the
 * inventory and subscribes to the shared UI listener entity, so OnWorldInvenAnyItemCount can
 * refresh the count later. CleanUp removes that subscription.
 */
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using GameEnums;
using GameData.JsonObject;

#pragma warning disable CS0618

namespace UI {
    [System.Serializable]
    public class RelicPotCardClickEvent : UnityEvent<RelicPotCard> {
    }

    public class RelicPotCard : ValuCard, IWorldInvenAnyItemCountListener {
        protected Item _gdItem;
        protected int _count;
        /// <summary>
        /// Shared listener entity, set only by Init(string). A non-null value tells CleanUp there
        /// is a subscription to remove.
        /// </summary>
        protected WorldEntity _listenerE;

        public Transform RelicSetIconPanel;
        private GameObject _relicSetIcon;
        public UnityEngine.UI.Text RelicPotNameText;
        public UnityEngine.UI.Text RelicPotCountText;
        public RelicPotCardClickEvent ClickEvent;

        public void Init(ValuObj valuObj) {
            _gdItem = Contexts.Meta.GD.GetItem(valuObj.ITM.itemID);
            RelicPotNameText.text = _gdItem.NameText;
            UpdateRelicSetIcon();
            _count = valuObj.ITM.count;
            UpdateRelicPotCountText();
        }

        public void Init(string itemID) {
            _gdItem = Contexts.Meta.GD.GetItem(itemID);
            RelicPotNameText.text = _gdItem.NameText;
            UpdateRelicSetIcon();
            _count = Contexts.World.GetInvenItemCount(_gdItem.id);
            UpdateRelicPotCountText();

            // also listen to count changed
            _listenerE = Contexts.World.worldListenerUIEntity;
            _listenerE.AddWorldInvenAnyItemCountListener(this);
        }

        public string GetItemID() {
            return _gdItem.id;
        }

        private void UpdateRelicSetIcon() {
            if (this._relicSetIcon != null) {
                GameObject.Destroy(this._relicSetIcon);
            }
            // An item without a potSetID uses the "ALL" set icon.
            var setID = string.IsNullOrEmpty(_gdItem.potSetID) ? "ALL" : _gdItem.potSetID;
            var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/RelicSetIcon/" + setID);
            if (prefabAsset == null) {
                return;
            }
            this._relicSetIcon = prefabAsset.CreateInst(RelicSetIconPanel);
        }

        private void UpdateRelicPotCountText() {
            // The text is hidden at zero or below. For example, a count of 0 shows nothing, while
            // 3 shows "3".
            RelicPotCountText.gameObject.SetActive(_count > 0);
            RelicPotCountText.text = string.Format("{0}", _count);
        }

        public void CleanUp() {
            _gdItem = null;
            RelicPotNameText.text = string.Empty;
            ClickEvent.RemoveAllListeners();

            if (_listenerE != null) {
                _listenerE.RemoveWorldInvenAnyItemCountListener(this);
            }
            _listenerE = null;
        }

        /// <summary>
        /// Runs for any item count change. It returns early after CleanUp, for entities without an
        /// item id and for other items; otherwise it re-reads the count instead of using the passed
        /// value.
        /// </summary>
        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value) {
            if (_gdItem == null) {
                return;
            }
            if (!entity.hasWorldInvenItemID) {
                return;
            }
            if (!entity.worldInvenItemID.Value.Equals(_gdItem.id)) {
                return;
            }
            _count = Contexts.World.GetInvenItemCount(_gdItem.id);
            UpdateRelicPotCountText();
        }

        /// <summary>
        /// Called by the card's button. It hands this card to the ClickEvent listeners.
        /// </summary>
        public void OnClickButton() {
            ClickEvent.Invoke(this);
        }
    }
}
