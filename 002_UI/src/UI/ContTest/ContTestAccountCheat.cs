/*
 * Builds the account cheat button list for the test window when it starts. For each entry of
 * _cheatsEnabled, in array order, it instantiates the shared CheatButton prefab under
 * CheatButtons, tags the button with the enum name under the "cmd" key and labels it from
 * _menuName. Every button's click goes to the same OnCheatButtonPressed handler, so the "cmd"
 * string is what tells one button from another.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.ContTest
{
    public partial class ContTestAccountCheat: ContTestWindowBase
    {
        public GameObject CheatButtons;
        /// <summary>
        /// Display labels keyed by cheat. Every entry in _cheatsEnabled needs a key here, because
        /// the dictionary indexer in Start throws KeyNotFoundException for a missing key.
        /// </summary>
        readonly Dictionary<CheatMenu, string> _menuName = new Dictionary<CheatMenu, string>
        {
            {CheatMenu.UnitAddAll, "[튜닝 전 사용 금지] UnitAddAll"},
            {CheatMenu.UnitFillAll, "모든 유닛 추가 (기 보유 제외)"},
            {CheatMenu.UnitLevelUpAll, "모든 유닛의 최대 레벨업"},
            {CheatMenu.UnitUpPsvLvUpAll, "모든 유닛의 최대 잠재력"},
            {CheatMenu.UnitPutGearAll, "모든 유닛의 최상 장비 착용"},
            {CheatMenu.AllAchievement, "모든 업적 달성 상태"},
            {CheatMenu.EmbassyFull, "대사관 전체 최대 레벨"},
            {CheatMenu.SendTestMessage, "자신에게 테스트 메일 발송"},
        };

        enum CheatMenu {
            UnitAddAll,
            UnitFillAll,
            UnitLevelUpAll,
            UnitUpPsvLvUpAll,
            UnitPutGearAll,
            AllAchievement,
            EmbassyFull,
            SendTestMessage
        }

        /// <summary>
        /// Decides which cheats get buttons and in what order. UnitFillAll and AllAchievement have
        /// labels but get no button because they are left out here.
        /// </summary>
        readonly CheatMenu[] _cheatsEnabled =
        {
            CheatMenu.UnitLevelUpAll, 
            CheatMenu.UnitUpPsvLvUpAll, 
            CheatMenu.UnitPutGearAll, 
            CheatMenu.EmbassyFull,
            CheatMenu.SendTestMessage,
            CheatMenu.UnitAddAll, 
        };

        protected override void Start()
        {
            base.Start();
            foreach (var cheat in _cheatsEnabled)
            {
                GameObject button = Contexts.Meta.AssetService.LoadAssetPrefab(
                        "ui_conttest", 
                        "Account/CheatButton")
                    .CreateInst(CheatButtons.transform);
                var buttonMB = button.AddComponent<ContTestButton>();
                // Stores the enum member name, e.g. "UnitLevelUpAll", as the button's command.
                buttonMB.Params.Strs["cmd"] = cheat.ToString();
                buttonMB.OnClick.AddListener(OnCheatButtonPressed);
                // The ?? only covers a null label value, not a missing key.
                button.GetComponentInChildren<Text>().text = _menuName[cheat] ?? "";
            }
        }
    }
}
