/*
 * Assault victory window. It hides the next button because there is no next stage, and when the
 * window closes it raises the assault-cleared event. FinishVictoryResult only forwards to the
 * base.
 */
using FF;
using Meta;
using UnityEngine;

namespace UI.AssaultClash
{
    /// <summary>
    /// 수비전 승리시 보여지는 UI 컨트롤러
    /// </summary>
    public sealed class AssaultBattleVictoryResult : BattleVictoryResultBase
    {
        protected override void Awake()
        {
            base.Awake();

            // 수비전 다음 단계 없음.
            nextButton.SetActive(false);
            _battleName = "AssaultBattle";
            CloseEvent += (sender, args) =>
            {
                GameInst.EventManager.TriggerEvent<IAssaultClearedEventHandler>((x, y) => x.OnAssaultClearedEvent());
            };
        }

        protected override void FinishVictoryResult(bool gotoNext)
        {
            base.FinishVictoryResult(gotoNext);
        }
    }
}
