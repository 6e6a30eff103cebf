using System;
using UnityEngine;

/// <summary>
/// UI의 movement_unit_piece 파편 이동 이펙트 교체에 필요한 이펙트 관련된 이벤트 & Animator 참조를 가진 스크립트.
/// </summary>
public class UnitDisassemblyEffect : MonoBehaviour
{
    // Animator 참조는 여기서 처리한다.
    public Animator Animator;

    // 이 이펙트가 몇 초간 활성화될지는 Animator 파일에만 관리.
    public event EventHandler MoveUnitPieceFinishedEvent;

    // Animator 이벤트에서 직접 호출.
    public void OnMoveRelicPieceFinishedEvent()
    {
        // Throws NullReferenceException if nothing has subscribed when the animation event fires.
        MoveUnitPieceFinishedEvent(this, EventArgs.Empty);
    }
}
