/*
 * Defeat window for "AssaultBattle". After the base home handling, it opens a loading UI under its
 * own path, which is the key AssaultBattleUI later passes to CloseLoadingUI.
 */
using FF;
using UnityEngine;

namespace UI.AssaultClash
{
    /// <summary>
    /// 적에게 전멸되었을 경우 표시되는 결과 창
    /// </summary>
    public class AssaultBattleDefeatResult : BattleDefeatResultBase
    {
        protected override void Awake()
        {
            base.Awake();

            _battleName = "AssaultBattle";
        }

        public override void OnHomeButtonClicked()
        {
            base.OnHomeButtonClicked();

            UIOpener.OpenLoadingUI("AssaultClash/AssaultBattleDefeatResult");
        }
    }
}
