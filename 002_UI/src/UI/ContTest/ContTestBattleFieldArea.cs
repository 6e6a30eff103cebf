/*
 * Builds one debug row for a field area: a label, plus one 'Clear' button for each zone of that
 * area, with each button carrying its zone id in its parameters. Each button is enabled or
 * disabled by comparing its zone with the world's current main-dungeon zone. The buttons are
 * refreshed on enable and on every zone change, through the zone listener registered while the
 * component is enabled. Pressing a button asks for confirmation and then sends a forced-clear
 * request to the backend. On success, the returned changes and next zone are applied to the world,
 * followed by a game reboot or a toast.
 */
using System;
using System.Linq;
using Entitas;
using FF;
using static FF.GameInst;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;
using Sound;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.ContTest
{
    public class ContTestBattleFieldArea : MonoBehaviour, IWorldMainDungeonAnyZoneListener
    {
        public Text RowDesc;
        public GameObject ClearZoneBtns;

        #region -- UnityEvent Section ---

        public void OnEnable()
        {
            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);
            // Listener events are not received while the component is disabled, so every button is
            // re-evaluated each time it is enabled.
            UpdateAllState();
        }

        public void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);
        }

        #endregion

        public void InitFieldArea(GameData.JsonObject.FieldArea dFieldArea)
        {
            RowDesc.text = $"[Area.{dFieldArea.area}] {dFieldArea.NameText}";

            // Old zone buttons are removed first, so calling this again for another area rebuilds
            // the row instead of appending to it.
            ClearZoneBtns.DestroyAllChildren();
            // Zones are picked by matching area number and sorted by their order field, so the
            // buttons appear in play order.
            var dZones = Contexts.Meta.GD.GetList<FieldZoneV2>().Where(item => item.AreaNo == dFieldArea.area).ToList();
            dZones.Sort((x, y) => x.order.CompareTo(y.order));

            foreach (var dZone in dZones)
            {
                var clearZoneBtn = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Battle/FieldZoneBtn")
                    .CreateInst(ClearZoneBtns.transform);
                var zoneBtnComp = clearZoneBtn.AddComponent<ContTestButton>();
                // The zone id is stored in the button's parameter bag under this key, and both the
                // state update and the press handler read it back from there.
                zoneBtnComp.Params.Ints["zoneToClear"] = dZone.zone;
                zoneBtnComp.OnClick.AddListener(OnClearZoneButtonPressed);

                // The order field is zero-based, so a zone with order 0 is labelled 'Clear 1'.
                clearZoneBtn.GetComponentInChildren<Text>().text = $"Clear {dZone.order + 1}";

                UpdateClearZoneBtnState(clearZoneBtn);
            }
        }

        private void UpdateAllState()
        {
            foreach (Transform zoneBtn in ClearZoneBtns.transform)
            {
                UpdateClearZoneBtnState(zoneBtn.gameObject);
            }
        }

        private void UpdateClearZoneBtnState(GameObject zoneBtn)
        {
            var zoneBtnComp = zoneBtn.GetComponent<ContTestButton>();
            var btnComp = zoneBtn.GetComponent<AnimationButton>();

            var zoneToClear = zoneBtnComp.Params.Ints["zoneToClear"];
            // A button is disabled when clearing its zone would lead into the zone the player is
            // already in; for example, with current zone 5, the button for zone 4 is disabled. It
            // is also disabled when no zone with an id one higher exists in the game data.
            var isCurrZone = Contexts.World.worldMainDungeonZone.Zone - 1 == zoneToClear;
            var dZoneNext = Contexts.GameData.Get<FieldZoneV2>(zoneToClear + 1);
            var hasNextZone = dZoneNext != null;

            btnComp.Interactable = isCurrZone == false && hasNextZone;
        }

        private void OnClearZoneButtonPressed(ContTestButtonParams prms)
        {
            var zoneToClear = prms.Ints["zoneToClear"];
            var dZone = Contexts.GameData.Get<FieldZoneV2>(zoneToClear);
            var dZoneNext = Contexts.GameData.Get<FieldZoneV2>(zoneToClear + 1);

            var zoneNum = Contexts.World.worldMainDungeonZone.Zone;
            // A next zone lower than the current one means a backward move. For example, with
            // current zone 10, clearing zone 3 targets zone 4, so the warning dialog appears and
            // confirming calls the cheat with reboot on. Otherwise the cheat runs without a
            // reboot.
            if (dZoneNext.zone < zoneNum)
            {
                UIOpener.OpenMessageBox(
                    $"**주의** 거꾸로 이동하는 경우 해금 순서 등의 의도치 않은 문제가 발생할 수 있습니다. "
                    + $"[{dZone.AreaNo}" + $"-{dZone.Wave}]를 클리어({dZoneNext.AreaNo}-{dZoneNext.Wave}로 이동)하고 "
                    + "게임을 재부팅 하시겠습니까?", MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
                    () => CallCheatToZone(zoneToClear));
            }
            else
            {
                UIOpener.OpenMessageBox($"[{dZone.AreaNo}-{dZone.Wave}]를 " +
                      $"클리어({dZoneNext.AreaNo}-{dZoneNext.Wave}로 이동)하시겠습니까?",
                    MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
                    () => CallCheatToZone(zoneToClear, false));
            }
        }

        private void CallCheatToZone(int zoneToClear, bool reboot = true)
        {
            var dZone = Contexts.GameData.Get<FieldZoneV2>(zoneToClear);
            var dZoneNext = Contexts.GameData.Get<FieldZoneV2>(zoneToClear + 1);

            // The callback closes the loading UI under the same key that is opened after dispatch.
            // On a failed result nothing else happens, so the world state is left as it was.
            L2CBFunc cb = l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("FieldCheatForceClearZone");
                var result = l3FuncRes.FuncResFromL3Res<FieldCheatForceClearZone>();
                if (result.IsOK)
                {
                    Contexts.World.ApplyChanges(result);
                    // The zone is replaced after the generic changes are applied, so it ends up
                    // holding the server's next zone.
                    Contexts.World.ReplaceWorldMainDungeonZone(result.nextZone);
                    if (reboot)
                    {
                        UIBattle.Instance.RebootGame();
                    }
                    else
                    {
                        UIOpener.OpenToastMessage(
                            $"up to stage {dZone.AreaNo}-{dZone.Wave} cleared."
                        );
                    }
                }
            };
            FuncDispatcher.Inst.FieldCheatForceClearZone(zoneToClear, cb);

            UIOpener.OpenLoadingUI("FieldCheatForceClearZone");
        }

        /// <summary>
        /// Any change of the main-dungeon zone re-evaluates every button in this row.
        /// </summary>
        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            UpdateAllState();
        }
    }
}
