using System.Linq;
using Entitas;
using FF;
using GameData;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace UI.ContTest
{
    /// <summary>
    /// Test window listing the team's units from newest to oldest by creation date.
    /// </summary>
    public class ContTestInvenTeam : ContTestWindowBase, IWorldUnitAnyGuidListener
    {
        public Text InputValueText;
        public GameObject UnitRows;
        WorldEntity _addListenerE;
        IGroup<WorldEntity> _unitGroupE;

        protected override void Start()
        {
            base.Start();

            // Rows are built before the listeners are attached, so this first fill does not depend
            // on an event.
            UpdateUnitRows();

            _addListenerE = Contexts.World.CreateEntity();
            _addListenerE.AddWorldUnitAnyGuidListener(this);
            // The any-GUID listener covers additions; this group event covers removals.
            _unitGroupE = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid);
            _unitGroupE.OnEntityRemoved += OnUnitEntityRemoved;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _addListenerE?.RemoveWorldUnitAnyGuidListener(this);
            _addListenerE?.Destroy();
            _addListenerE = null;

            _unitGroupE.OnEntityRemoved -= OnUnitEntityRemoved;
            _unitGroupE = null;
        }

        void UpdateUnitRows()
        {
            var curRows = UnitRows.transform.Cast<Transform>().ToList();
            // Detaching before reparenting lets the kept rows take the new sort order.
            UnitRows.transform.DetachChildren();

            var unitListByCreate = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities().ToList();
            unitListByCreate.Sort((a, b) =>
                {
                    // Descending order: a later creation date sorts first; equal dates compare as
                    // 0 and keep no set order.
                    return a.worldCreateDate.Value < b.worldCreateDate.Value ? 1 :
                        a.worldCreateDate.Value > b.worldCreateDate.Value ? -1 : 0;
                });

            foreach (var unitE in unitListByCreate)
            {
                var unitGuid = unitE.worldUnitGuid.Value;
                // A matched row is reused and taken out of curRows so it is not destroyed.
                var row = curRows.Find(tf => tf.GetComponent<ContTestInvenTeamUnit>().UnitGuid == unitGuid);
                if (row == null)
                {
                    var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Inven/TeamUnit");
                    var rowObj = prefab.CreateInst(UnitRows.transform);
                    var rowC = rowObj.GetComponent<ContTestInvenTeamUnit>();
                    rowC.SetupUnit(unitGuid, InputValueText);
                }
                else
                {
                    row.SetParent(UnitRows.transform);
                    curRows.Remove(row);
                }
            }
            // Leftover rows belong to units no longer in the group.
            foreach (var row in curRows)
            {
                Destroy(row.gameObject);
            }
        }

        #region IWorldUnitAnyGuidListener implementation

        public void OnWorldUnitAnyGuid(WorldEntity entity, string Value)
        {
            UpdateUnitRows();
        }

        #endregion

        #region OnUnitEntityRemoved

        void OnUnitEntityRemoved(IGroup<WorldEntity> group, WorldEntity entity, int index, IComponent component)
        {
            UpdateUnitRows();
        }

        #endregion
    }
}
