using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.EffectLayer
{
    // Idle 보상 떨어지는 리소스 오브젝트
    public abstract class TakeIdleRewardShip : TakeRewardShipBase
    {
        /// <summary>
        /// A linear movement ends through its kill callback, so the earn effect fires on this path.
        /// </summary>
        protected override void OnKillLinearMovement( TakeIdleRewardCtrl.TargetLoc tl )
        {
            // 리스너에 타격 이펙트 재생 요청을 보냅니다.
            FF.GameInst.EventManager.TriggerEvent<ITakeIdleRewardUIEffectHandler>(
                delegate ( ITakeIdleRewardUIEffectHandler handler, BaseEventData data )
                {
                    handler.TriggerIdleRewardEarnEffect( tl );
                } );
        }

        /// <summary>
        /// A curve movement reports arrival through its complete callback, so the earn effect fires
        /// here for curved icons too.
        /// </summary>
        protected override void OnCompleteCurveMovement( TakeIdleRewardCtrl.TargetLoc tl )
        {
            // 리스너에 타격 이펙트 재생 요청을 보냅니다. // 커브 이동 완료시에도 타격 이펙트 재생
            FF.GameInst.EventManager.TriggerEvent<ITakeIdleRewardUIEffectHandler>(
                delegate ( ITakeIdleRewardUIEffectHandler handler, BaseEventData data )
                {
                    handler.TriggerIdleRewardEarnEffect( tl );
                } );
        }
    }
}
