/*
 * Defeat window for "ClashBattle". Its home button runs the base handling, then opens the loading
 * UI that ClashBattleUI closes with the same key.
 */
using FF;
using UnityEngine;

namespace UI.AssaultClash
{
    public class ClashBattleDefeatResult : BattleDefeatResultBase
    {
        protected override void Awake()
        {
            base.Awake();

            _battleName = "ClashBattle";
        }

        public override void OnHomeButtonClicked()
        {
            base.OnHomeButtonClicked();

            UIOpener.OpenLoadingUI("AssaultClash/ClashBattleDefeatResult");
        }
    }
}
