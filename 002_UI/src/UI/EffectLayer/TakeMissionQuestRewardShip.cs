using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.EffectLayer
{
    // 미션 퀘스트 보상 떨어지는 리소스 오브젝트
    public abstract class TakeMissionQuestRewardShip : TakeRewardShipBase
    {
        /// <summary>
        /// Mission quest icons raise no event on arrival, and the base class callbacks still
        /// destroy the ship.
        /// </summary>
        protected override void OnKillLinearMovement()
        {
            // 별도 이벤트 출력 없이 이동 완료시 파괴
        }

        protected override void OnCompleteCurveMovement()
        {
            // 별도 이벤트 출력 없이 이동 완료시 파괴
        }
    }
}
