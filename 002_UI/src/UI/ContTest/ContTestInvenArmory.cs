using System.Linq;
using Entitas;
using FF;
using FF.Types;
using GameData;
using GameData.JsonObject;
using UI.Icons;
using Utilities;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace UI.ContTest
{
    /// <summary>
    /// Test window listing every cold gear entry held in the armory, one row per gear ID whose
    /// count is above zero.
    /// </summary>
    public class ContTestInvenArmory : ContTestWindowBase, IWorldArmoryAnyColdGearIDListener
    {
        public GameObject ColdGearRows;
        WorldEntity _addListenerE;
        IGroup<WorldEntity> _cgGroupE;
        protected override void Start()
        {
            base.Start();

            // A dedicated entity carries the any-ID listener so that it can be removed and
            // destroyed with this window.
            _addListenerE = Contexts.World.CreateEntity();
            _addListenerE.AddWorldArmoryAnyColdGearIDListener(this);
            _cgGroupE = Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID);
            // The any-ID listener fires when an ID is added or replaced; removals come only
            // through this group event, so both are needed to keep the list current.
            _cgGroupE.OnEntityRemoved += OnColdGearEntityRemoved;

            UpdateColdGearRows();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _addListenerE?.RemoveWorldArmoryAnyColdGearIDListener(this);
            _addListenerE?.Destroy();
            _addListenerE = null;

            _cgGroupE.OnEntityRemoved -= OnColdGearEntityRemoved;
            _cgGroupE = null;
        }

        void UpdateColdGearRows()
        {
            // Existing rows are gathered before detaching so they can be reused by ID instead of
            // rebuilt.
            var curRows = ColdGearRows.transform.Cast<Transform>().ToList();

            // Detaching first and reparenting kept rows in group order makes the row order follow
            // the group on every refresh.
            ColdGearRows.transform.DetachChildren();

            var cgEntities = _cgGroupE.GetEntities().ToList();
            foreach (var cgE in cgEntities)
            {
                // Entries with a zero count get no row, so an existing row for them falls through
                // to the destroy loop below.
                if (cgE.worldArmoryColdGearCount.Value == 0)
                    continue;

                var cgID = cgE.worldArmoryColdGearID.Value;
                // At most one row per gear ID; a match is pulled out of curRows so it is not
                // destroyed afterwards.
                var row = curRows.Find(tf => tf.GetComponent<ContTestInvenArmoryColdGear>().ColdGearID == cgID);
                if (row == null)
                {
                    var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Inven/ArmoryColdGear");
                    var rowObj = prefab.CreateInst(ColdGearRows.transform);
                    var rowC = rowObj.GetComponent<ContTestInvenArmoryColdGear>();
                    rowC.SetupColdGear(cgID);
                }
                else
                {
                    row.SetParent(ColdGearRows.transform);
                    curRows.Remove(row);
                }
            }

            // Whatever is left belonged to entries that are gone or now have a zero count.
            foreach (var row in curRows)
            {
                Destroy(row.gameObject);
            }
        }

        void OnColdGearEntityRemoved(IGroup<WorldEntity> group, WorldEntity entity, int index, IComponent component)
        {
            UpdateColdGearRows();
        }

        #region IWorldArmoryAnyColdGearIDListener implementation

        public void OnWorldArmoryAnyColdGearID(WorldEntity entity, string value)
        {
            UpdateColdGearRows();
        }

        #endregion
    }

    /// <summary>
    /// One armory row: shows a gear entry and lets the player pick a count between zero and the
    /// stored count with icon clicks.
    /// </summary>
    public class ContTestInvenArmoryColdGear : MonoBehaviour, IWorldArmoryColdGearCountListener
    {
        string _coldGearID;
        ColdGearID _cgID;
        int _curSelCount = 0;
        public Transform IconBase;
        ColdGearIcon _cgIcon;
        public Text GearName;
        public Text Upgrade;
        public Text EnchantEffID;
        public Text CountText;

        WorldEntity _worldAnyEventListenerE;

        public string ColdGearID { get { return _coldGearID; } }

        WorldEntity GetColdGearEntity()
        {
            // Before SetupColdGear runs there is no ID, so callers get null here.
            if (string.IsNullOrEmpty(_coldGearID))
                return null;

            return Contexts.World.GetColdGearEntity(_coldGearID);
        }

        protected void SetColdGearIcon(ColdGearID cgID, int count, int selCount)
        {
            // The icon is taken from the pool only once; later updates reuse it so click listeners
            // are not added twice.
            if (!_cgIcon)
            {
                var icon = IconPool.Instance.Get("ColdGearIcon");
                icon.transform.SetParent(IconBase, false);
                _cgIcon = icon as ColdGearIcon;
                _cgIcon.InitWithColdGear(cgID, count, selCount);
                _cgIcon.PointerClickEvent.AddListener(OnColdGearIncClicked);
                _cgIcon.PointerClickDecColdGearCountEvent.AddListener(OnColdGearDecClicked);
            }
            else
            {
                _cgIcon.SetColdGear(cgID, count, selCount);
            }
        }

        void OnColdGearIncClicked(PointerEventData eventData)
        {
            var e = GetColdGearEntity();
            var maxCount = e.worldArmoryColdGearCount.Value;
            // The selection cannot pass the stored count; with a count of 3 the fourth click does
            // nothing.
            if (_curSelCount >= maxCount)
                return;

            ++_curSelCount;
            UpdateCount();
        }

        void OnColdGearDecClicked(PointerEventData eventData)
        {
            // The selection never goes below zero.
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

            // The count listener was added to the gear entity in SetupColdGear, so it is removed
            // from that same entity here.
            var cgE = GetColdGearEntity();
            cgE?.RemoveWorldArmoryColdGearCountListener(this);

            if (_cgIcon)
            {
                _cgIcon.PointerClickEvent.RemoveListener(OnColdGearIncClicked);
                _cgIcon.PointerClickDecColdGearCountEvent.RemoveListener(OnColdGearDecClicked);

                // Listeners are removed before the icon goes back to the pool so a reused icon
                // does not call into this destroyed row.
                IconPool.Return(_cgIcon);
                _cgIcon = null;
            }
        }

        public void SetupColdGear(string coldGearID)
        {
            // Setup runs only once per row; later calls with another ID are ignored.
            if (!string.IsNullOrEmpty(_coldGearID))
                return;

            _coldGearID = coldGearID;

            _cgID = FF.Types.ColdGearID.ParseColdGearID(_coldGearID);

            _curSelCount = 0;

            var cgE = Contexts.World.GetColdGearEntity(_coldGearID);
            cgE.AddWorldArmoryColdGearCountListener(this);

            var dGear = Contexts.GameData.Get<Gear>(_cgID.gearID);
            GearName.text = $"{coldGearID} - {Meta.GameDataService.GetGearName(dGear)}";

            // The icon is created here with the full count and a zero selection before UpdateCount
            // refreshes it.
            SetColdGearIcon(_cgID, cgE.worldArmoryColdGearCount.Value, _curSelCount);

            UpdateCount();
            UpdateUpgradeText();
            UpdateEnchantStatus();
        }

        void UpdateUpgradeText()
        {
            Upgrade.text = $"+{_cgID.upgrade}";
        }

        void UpdateEnchantStatus()
        {
            // Gear without an enchant item ID hides the enchant label.
            if (string.IsNullOrEmpty(_cgID.mcItemID))
            {
                EnchantEffID.gameObject.SetActive(false);
                return;
            }

            EnchantEffID.gameObject.SetActive(true);
            EnchantEffID.text = _cgID.mcItemID;
        }

        void UpdateCount()
        {
            var cgE = GetColdGearEntity();
            // The label shows the stored count, not the selected count.
            CountText.text = $"({cgE.worldArmoryColdGearCount.Value.FormattedStr()})";

            SetColdGearIcon(_cgID, cgE.worldArmoryColdGearCount.Value, _curSelCount);
        }

        #region IWorldArmoryColdGearCountListener implementation

        public void OnWorldArmoryColdGearCount(WorldEntity entity, int value)
        {
            UpdateCount();
        }

        #endregion
    }
}
