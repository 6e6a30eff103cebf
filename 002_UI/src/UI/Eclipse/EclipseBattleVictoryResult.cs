/*
 * Eclipse victory result screen built on the shared victory-result base; it hides the next button
 * on wake and passes the finish step straight to the base.
 */
using FF;
using Sound;
using UI.ButtonComponents;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI.Eclipse
{
    public sealed class EclipseBattleVictoryResult
            : BattleVictoryResultBase
    {
        protected override void Awake()
        {
            base.Awake();

            nextButton.SetActive( false );
            _battleName = "ClashBattle";
        }

        protected override void FinishVictoryResult( bool gotoNext )
        {
            base.FinishVictoryResult( gotoNext );
        }
    }
}
