namespace UI.Nightmare
{
    using Entitas;
    using FF;
    using FF.Entitas;
    using FF.Notification;
    using FF.Param.Login;
    using FF.Res;
    using GameData.JsonObject;
    using Meta.Battle.Data;
    using Meta.Contexts;
    using Meta.Data.Nightmare;
    using Meta.Services;
    using Meta.Services.Data;
    using Meta.Utils;
    using Res.Audio;
    using UI.ButtonComponents;
    using UI.LoginPopup;
    using UnityEngine;

    /// <summary>
    /// Defeat screen for nightmare battles, sharing the base defeat flow.
    /// </summary>
    public class NightmareBattleDefeatResult : BattleDefeatResultBase
    {
        protected override void Awake()
        {
            base.Awake();

            // Set after base Awake so this name is the one kept.
            _battleName = "NightmareBattle";
        }

        public override void OnHomeButtonClicked()
        {
            base.OnHomeButtonClicked();
            // After the base home handling, opens the loading screen with this result's path as
            // its argument.
            UIOpener.OpenLoadingUI("Nightmare/NightmareBattleDefeatResult");
        }
    }
}
