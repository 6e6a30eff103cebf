using FF;
using GameData;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI.ContTest
{
    /// <summary>
    /// Test window with one row for each slot limit in game data; rows are built once and not
    /// rebuilt.
    /// </summary>
    public class ContTestInvenSlotLimit : ContTestWindowBase
    {
        public GameObject ExpandRows;

        protected override void Start()
        {
            base.Start();

            var dSlotLimits = Contexts.GameData.GetList<SlotLimit>();
            foreach (var dSlotLimit in dSlotLimits)
            {
                var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Inven/SlotLimitExpand");
                var rowObj = prefab.CreateInst(ExpandRows.transform);
                var rowC = rowObj.GetComponent<ContTestInvenSlotLimitExpand>();
                rowC.SetSlotLimit(dSlotLimit);
            }
        }
    }

    public partial class ContTestInvenSlotLimitExpand : MonoBehaviour, IWorldHeroAnySlotExpandCountListener
    {
        SlotLimit _dSlotLimit;
        public Text SlotLimitID;
        public Text ExpandState;
        public Text SlotCount;

        WorldEntity _expandListenerE;

        public SlotLimit SlotLimit { get { return _dSlotLimit; } }

        public void Start()
        {
            // The any-count listener fires for every slot limit, so the handler below filters by
            // ID.
            _expandListenerE = Contexts.World.CreateEntity();
            _expandListenerE.AddWorldHeroAnySlotExpandCountListener(this);
        }

        public void OnDestroy()
        {
            _expandListenerE?.RemoveWorldHeroAnySlotExpandCountListener(this);
            _expandListenerE?.Destroy();
            _expandListenerE = null;
        }

        public void SetSlotLimit(SlotLimit dSlotLimit)
        {
            _dSlotLimit = dSlotLimit;

            SlotLimitID.text = dSlotLimit.id;
            UpdateExpandState();
        }

        void UpdateExpandState()
        {
            var slotLimitE = Contexts.World.GetSlotLimitEntity(_dSlotLimit.id);
            var curExpand = slotLimitE.worldHeroSlotExpandCount.Value;
            var maxExpand = _dSlotLimit.maxExpand;
            ExpandState.text = $"Expand {curExpand} / {maxExpand}";

            var maxCount = slotLimitE.GetCurrSlotLimitCount();

            var slotCount = 0;
            var slotName = _dSlotLimit.id;
            // Only SLOT_UNIT has a usage count, taken from the number of unit entities; any other
            // ID shows 0 used.
            switch (slotName)
            {
                case "SLOT_UNIT":
                    {
                        var g = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid);
                        slotCount = g.count;
                    }
                    break;
            }
            SlotCount.text = $"Slot {slotCount} / {maxCount}";
        }

        public void OnExpandButtonPressed()
        {
            ExpandLimit();
        }

        public void OnMaxCheatButtonPressed()
        {
            CallMaxCheat();
        }

        #region IWorldHeroAnySlotExpandCountListener implementation

        public void OnWorldHeroAnySlotExpandCount(WorldEntity entity, int value)
        {
            // Events can come before SetSlotLimit has run; those are ignored.
            if (_dSlotLimit == null)
                return;

            if (entity.worldHeroSlotExpandSlotLimitID.Value == _dSlotLimit.id)
                UpdateExpandState();
        }

        #endregion
    }
}
