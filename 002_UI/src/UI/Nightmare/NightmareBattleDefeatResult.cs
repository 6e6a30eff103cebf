/*
 * Defeat result screen for the nightmare battle: after the base setup it sets the battle name, and
 * on the home button it opens a loading UI after the base handling.
 */
namespace UI.Nightmare
{
    using Entitas;
    using FF;
    using FF.Res;
    using GameData.JsonObject;
    using static Meta.Services;
    using UI.ButtonComponents;
    using UnityEngine;

    public class NightmareBattleDefeatResult : BattleDefeatResultBase
    {
        protected override void Awake()
        {
            base.Awake();

            _battleName = "NightmareBattle";
        }

        public override void OnHomeButtonClicked()
        {
            base.OnHomeButtonClicked();
            // This runs after the base home handling has finished.
            UIOpener.OpenLoadingUI("Nightmare/NightmareBattleDefeatResult");
        }
    }
}
