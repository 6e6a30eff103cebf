using System.Linq;
using Entitas;
using FF;
using FF.Types;
using GameData;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UI.Icons;
using FENVOLIA;
using Utilities;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace UI.ContTest
{
    /// <summary>
    /// Test window listing every cold relic in the depot, one row per relic ID whose count is above
    /// zero.
    /// </summary>
    public class ContTestInvenDepot : ContTestWindowBase, IWorldDepotAnyColdRelicIDListener
    {
        public GameObject ColdRelicRows;
        WorldEntity _addListenerE;
        IGroup<WorldEntity> _crGroupE;
        protected override void Start()
        {
            base.Start();

            _addListenerE = Contexts.World.CreateEntity();
            _addListenerE.AddWorldDepotAnyColdRelicIDListener(this);
            // The any-ID listener covers additions and ID changes; this group event covers
            // removals.
            _crGroupE = Contexts.World.GetGroup(WorldMatcher.WorldDepotColdRelicID);
            _crGroupE.OnEntityRemoved += OnColdRelicEntityRemoved;

            UpdateColdRelicRows();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _addListenerE?.RemoveWorldDepotAnyColdRelicIDListener(this);
            _addListenerE?.Destroy();
            _addListenerE = null;

            _crGroupE.OnEntityRemoved -= OnColdRelicEntityRemoved;
            _crGroupE = null;
        }

        void UpdateColdRelicRows()
        {
            // Rows are kept aside for reuse by relic ID before the parent is emptied.
            var curRows = ColdRelicRows.transform.Cast<Transform>().ToList();

            // Reparenting in group order after detaching keeps row order in step with the group.
            ColdRelicRows.transform.DetachChildren();

            var crEntities = _crGroupE.GetEntities().ToList();
            foreach (var crE in crEntities)
            {
                // A zero count gets no row, and any old row for it is destroyed below.
                if (crE.worldDepotColdRelicCount.Value == 0)
                    continue;

                var coldRelicID = crE.worldDepotColdRelicID.Value;
                // A matched row is taken out of curRows so the cleanup loop leaves it alone.
                var row = curRows.Find(tf => tf.GetComponent<ContTestInvenDepotColdRelic>().ColdRelicID == coldRelicID);
                if (row == null)
                {
                    var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Inven/DepotColdRelic");
                    var rowObj = prefab.CreateInst(ColdRelicRows.transform);
                    var rowC = rowObj.GetComponent<ContTestInvenDepotColdRelic>();
                    rowC.SetupColdRelic(coldRelicID);
                }
                else
                {
                    row.SetParent(ColdRelicRows.transform);
                    curRows.Remove(row);
                }
            }

            // Remaining rows match relics that are gone or now empty.
            foreach (var row in curRows)
            {
                Destroy(row.gameObject);
            }
        }

        void OnColdRelicEntityRemoved(IGroup<WorldEntity> group, WorldEntity entity, int index, IComponent component)
        {
            UpdateColdRelicRows();
        }

        #region IWorldDepotAnyColdRelicIDListener implementation

        public void OnWorldDepotAnyColdRelicID(WorldEntity entity, string value)
        {
            UpdateColdRelicRows();
        }

        #endregion
    }

    public partial class ContTestInvenDepotColdRelic : MonoBehaviour, IWorldDepotColdRelicCountListener
    {
        string _coldRelicID;
        ColdRelicID _crID;
        int _curSelCount = 0;
        public Transform IconBase;
        ColdRelicIcon _crIcon;
        public Text CRIDText;
        public Text CountText;
        public Text RelicName;
        public AnimationButton DisplayButton;
        public AnimationButton SellButton;

        WorldEntity _worldAnyEventListenerE;

        public string ColdRelicID { get { return _coldRelicID; } }

        /// <summary>
        /// Button listeners follow enable and disable so a disabled row takes no clicks.
        /// </summary>
        void OnEnable()
        {
            DisplayButton.OnClick.AddListener(OnRelicDisplayButtonPressed);
            SellButton.OnClick.AddListener(OnRelicSellButtonPressed);
        }

        void OnDisable()
        {
            DisplayButton.OnClick.RemoveListener(OnRelicDisplayButtonPressed);
            SellButton.OnClick.RemoveListener(OnRelicSellButtonPressed);
        }

        WorldEntity GetColdRelicEntity()
        {
            // Returns null until SetupColdRelic has set an ID.
            if (string.IsNullOrEmpty(_coldRelicID))
                return null;

            return Contexts.World.GetColdRelicEntity(_coldRelicID);
        }

        protected void SetColdRelicIcon(ColdRelicID crID, int count, int selCount)
        {
            // Pooled icon is fetched once; afterwards it is only refreshed so listeners are not
            // doubled.
            if (!_crIcon)
            {
                var icon = IconPool.Instance.Get("ColdRelicIcon");
                icon.transform.SetParent(IconBase, false);
                _crIcon = icon as ColdRelicIcon;
                _crIcon.InitWithColdRelic(crID, count, selCount);
                _crIcon.PointerClickEvent.AddListener(OnColdRelicIncClicked);
                _crIcon.PointerClickDecColdRelicCountEvent.AddListener(OnColdRelicDecClicked);
            }
            else
            {
                _crIcon.SetColdRelic(crID, count, selCount);
            }
        }

        void OnColdRelicIncClicked(PointerEventData eventData)
        {
            var e = GetColdRelicEntity();
            var maxCount = e.worldDepotColdRelicCount.Value;
            // The selection is capped at the stored count.
            if (_curSelCount >= maxCount)
                return;

            ++_curSelCount;
            UpdateCount();
        }

        void OnColdRelicDecClicked(PointerEventData eventData)
        {
            // The selection cannot drop below zero.
            if (_curSelCount <= 0)
                return;

            --_curSelCount;
            UpdateCount();
        }

        void Start()
        {
            _worldAnyEventListenerE = Contexts.World.CreateEntity();
        }

        void OnDestroy()
        {
            _worldAnyEventListenerE?.Destroy();
            _worldAnyEventListenerE = null;

            var crE = GetColdRelicEntity();
            // Removes the count listener that SetupColdRelic put on the relic entity.
            crE?.RemoveWorldDepotColdRelicCountListener(this);

            if (_crIcon)
            {
                _crIcon.PointerClickEvent.RemoveListener(OnColdRelicIncClicked);
                _crIcon.PointerClickDecColdRelicCountEvent.RemoveListener(OnColdRelicDecClicked);

                // Listeners come off before the icon returns to the pool so its next user does not
                // call into this row.
                IconPool.Return(_crIcon);
                _crIcon = null;
            }
        }

        public void SetupColdRelic(string coldRelicID)
        {
            // A row is bound to one relic only; repeat setup calls are ignored.
            if (!string.IsNullOrEmpty(_coldRelicID))
                return;

            _coldRelicID = coldRelicID;

            _crID = FF.Types.ColdRelicID.ParseColdRelicID(_coldRelicID);

            _curSelCount = 0;

            var crE = Contexts.World.GetColdRelicEntity(_coldRelicID);
            crE.AddWorldDepotColdRelicCountListener(this);

            var dRelic = Contexts.GameData.Get<Relic>(_crID.relicID);
            RelicName.text = $"{coldRelicID} - {Contexts.Meta.TextService.Get(dRelic.NameTextID)}";

            SetColdRelicIcon(_crID, crE.worldDepotColdRelicCount.Value, _curSelCount);

            UpdateCount();
        }

        void UpdateCount()
        {
            var crE = GetColdRelicEntity();

            CountText.text = $"({crE.worldDepotColdRelicCount.Value.FormattedStr()})";

            SetColdRelicIcon(_crID, crE.worldDepotColdRelicCount.Value, _curSelCount);

            // Display and sell are only usable while at least one relic is stored.
            DisplayButton.Interactable = crE.worldDepotColdRelicCount.Value > 0;
            SellButton.Interactable = crE.worldDepotColdRelicCount.Value > 0;
        }

        #region IWorldDepotColdRelicCountListener implementation

        public void OnWorldDepotColdRelicCount(WorldEntity entity, int value)
        {
            UpdateCount();
        }

        #endregion
    }
}
