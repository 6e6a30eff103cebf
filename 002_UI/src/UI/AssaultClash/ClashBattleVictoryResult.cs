using FF;
using Meta;
using UnityEngine;

namespace UI.AssaultClash
{
    /// <summary>
    /// 격전지 승리시 보여지는 UI 컨트롤러
    /// </summary>
    public sealed class ClashBattleVictoryResult : BattleVictoryResultBase
    {
        /// <summary>
        /// Unlike the assault window, closing this one raises no cleared event.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            // 격전지 다음 단계 없음.
            nextButton.SetActive(false);
            _battleName = "ClashBattle";
        }

        protected override void FinishVictoryResult(bool gotoNext)
        {
            base.FinishVictoryResult(gotoNext);
        }
    }
}
