/*
 * Base for reward objects that fly across the UI with DOTween, either in a straight line or along
 * a random three-point curve. Each setup waits out a delay, calls ShowContent when motion begins
 * and moves the transform. On kill it runs the caller's callback and then DestroyShip, if the
 * object still exists. Subclasses supply ShowContent and may override the kill, completion and
 * destroy hooks, which do nothing by default; the overloads taking a TargetLoc call the hook
 * variants that receive it. All tweens use independent update, so they keep running when
 * Time.timeScale is changed or zero.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace UI.EffectLayer
{
    /// <summary>
    /// 보상시 발생하는 리소스 오브젝트의 제어 베이스 클래스
    /// </summary>
    public abstract class TakeRewardShipBase : MonoBehaviour
    {
        // 파괴 직전에 실행되는 메소드
        public delegate void OnMovementComplete();

        /// <summary>
        /// 컨텐츠 표시
        /// </summary>
        public abstract void ShowContent();

        /// <summary>
        /// 직선 이동 설정
        /// </summary>
        public void SetupLinearMovement( TakeIdleRewardCtrl.TargetLoc tl, Vector3 posTarget, float startDelay, float moveTime, OnMovementComplete onComplete )

        {
            Sequence seq = SetLinearMovement( posTarget, startDelay, moveTime );

            // Tween.Kill() 가 호출되는 경우에도 OnComplete 가 호출되므로, Kill()가 될 때 실행되는 콜백을 등록해 준다
            // 1프레임이 넘어갈 경우 ff-6546 MissionQuest 문제 발생
            seq.onKill += delegate {
                // Clearing onKill first keeps this handler from running a second time. The order
                // is subclass hook, then caller callback, then DestroyShip, which is skipped once
                // Unity has destroyed the object.
                seq.onKill = null;
                OnKillLinearMovement( tl );
                onComplete?.Invoke();
                if (this != null)
                    DestroyShip();
            };
        }

        public void SetupLinearMovement( Vector3 posTarget, float startDelay, float moveTime, OnMovementComplete onComplete )
        {
            Sequence seq = SetLinearMovement( posTarget, startDelay, moveTime );

            // Tween.Kill() 가 호출되는 경우에도 OnComplete 가 호출되므로, Kill()가 될 때 실행되는 콜백을 등록해 준다
            seq.onKill += delegate {
                // Same order as the TargetLoc overload, except that it calls the parameterless
                // hook.
                seq.onKill = null;
                OnKillLinearMovement();
                onComplete?.Invoke();

                if( this != null )
                    DestroyShip();
            };
        }

        Sequence SetLinearMovement( Vector3 posTarget, float startDelay, float moveTime )
        {
            Sequence s = DOTween.Sequence();
            // Timeline: wait startDelay, show the content, then move; with a 0.2 delay and a 0.5
            // move time, the content appears at 0.2 s and arrives at 0.7 s.
            s.AppendInterval( startDelay );
            s.AppendCallback( delegate {
                ShowContent();
            } );
            s.Append( DOTween.To( () => this.transform.position, x => this.transform.position = x, posTarget, moveTime )
                .SetUpdate( true ) );

            s.SetUpdate( true );
            return s;
        }

        public void SetupCurveMovement( TakeIdleRewardCtrl.TargetLoc tl, Vector3 posTarget, float startDelay, float moveTime,
            float CurveMovementWayPointAreaMinDepthRate, float CurveMovementWayPointAreaMaxDepthRate, 
            float CurveMovementWayPointAreaWidthRate, float startScale, float endScale, OnMovementComplete onComplete )
        {
            Sequence seq = DOTween.Sequence();

            // 임의의 웨이포인트로 웨이포인트 생성
            Vector3[] wayPoints = SetCurveMovement( posTarget, CurveMovementWayPointAreaMinDepthRate, CurveMovementWayPointAreaMaxDepthRate, CurveMovementWayPointAreaWidthRate );
            // The object starts at startScale, and the joined DOScale tween brings it to endScale
            // over moveTime.
            this.transform.localScale = new Vector3( startScale, startScale, 1.0f );

            seq.Append(
                transform.DOPath( wayPoints, moveTime, PathType.CatmullRom, PathMode.Full3D, 10 )
                .SetDelay( startDelay )
                .OnStart( delegate
                {
                    ShowContent();
                } )
                .OnComplete( delegate
                {
                    // The completion hook runs only when the path finishes. OnKill also fires on
                    // an early kill, so the caller's callback and DestroyShip run in either case.
                    OnCompleteCurveMovement( tl );
                } )
                .OnKill( delegate
                {
                    onComplete?.Invoke();

                    if( this != null )
                        DestroyShip();
                } )
                .SetEase( Ease.Linear )
                .SetAutoKill()
                .SetUpdate( true )
            )
            .Join( transform.DOScale( new Vector3( endScale, endScale, 1.0f ), moveTime )
                .SetEase( Ease.Linear )
                .SetAutoKill()
                .SetUpdate( true ) )
            .SetAutoKill()
            .SetUpdate( true );
        }

        /// <summary>
        /// 이동 설정
        /// </summary>
        public void SetupCurveMovement( Vector3 posTarget, float startDelay, float moveTime, 
            float CurveMovementWayPointAreaMinDepthRate, float CurveMovementWayPointAreaMaxDepthRate, 
            float CurveMovementWayPointAreaWidthRate, OnMovementComplete onComplete )
        {
            // 임의의 웨이포인트로 웨이포인트 생성
            Vector3[] wayPoints = SetCurveMovement( posTarget, CurveMovementWayPointAreaMinDepthRate, CurveMovementWayPointAreaMaxDepthRate, CurveMovementWayPointAreaWidthRate );
            // This runs as a standalone path tween with no scaling; its completion and kill behave
            // like the TargetLoc version.
            transform.DOPath( wayPoints, moveTime, PathType.CatmullRom, PathMode.Full3D, 10 )
                .SetDelay( startDelay )
                .OnStart( delegate
                {
                    ShowContent();
                } )
                .OnComplete( delegate
                {
                    OnCompleteCurveMovement();
                } )
                .OnKill( delegate
                {
                    onComplete?.Invoke();

                    if( this != null )
                        DestroyShip();
                } )
                .SetEase( Ease.Linear )
                .SetAutoKill()
                .SetUpdate( true );
        }

        Vector3[] SetCurveMovement( Vector3 posTarget, float CurveMovementWayPointAreaMinDepthRate, float CurveMovementWayPointAreaMaxDepthRate, float CurveMovementWayPointAreaWidthRate )
        {
            Vector3 posStart    = transform.position;
            Vector3 posEnd      = posTarget;

            // newB and newB2 are the slope and intercept of the line from start to end.
            float newB    = (posStart.y - posEnd.y) / (posStart.x - posEnd.x);
            float newB2   = posStart.y - (newB * posStart.x);

            float randomDepthRate   = UnityEngine.Random.Range( CurveMovementWayPointAreaMinDepthRate, CurveMovementWayPointAreaMaxDepthRate ); //거리에 대한 깊이비율
            float randomHorizonRate = CurveMovementWayPointAreaWidthRate; //깊이에 대한 수평 비율

            // m is the point on that line a random fraction of the way along x.
            float newXPos   = (posEnd.x - posStart.x) * randomDepthRate + posStart.x; ;            
            float depPos    = (newB * newXPos) + newB2;                             
            Vector2 m       = new Vector2( newXPos, depPos );                  

            // The waypoint lies on the perpendicular to the start-end line through m, within
            // wayPlus (distance times width rate) of m along x. Example: start (0,0), end (4,2)
            // and depth 0.5 give m (2,1), perpendicular slope -2 and intercept 5; the distance is
            // about 4.47, so a 0.25 width rate allows x from 0.88 to 3.12, and x 3 gives the
            // waypoint (3,-1).
            float yPosSlope = -1.0f * (posStart.x - posEnd.x) / (posStart.y - posEnd.y);               
            float yPosIntercept = m.y - (yPosSlope * m.x);               

            // 거리에 대한 수평 비율
            float wayPlus   = (float)Math.Sqrt( Math.Pow( Math.Abs( posEnd.x - posStart.x ), 2)
                + Math.Pow( Math.Abs( posEnd.y - posStart.y ), 2)) * randomHorizonRate;

            float posX      = UnityEngine.Random.Range( m.x - wayPlus, m.x + wayPlus );     
            float posY      = (yPosSlope * posX) + yPosIntercept;                   
            Vector3 wayPoint = new Vector3( posX, posY, 0.0f );                        

            // The path runs through the current position, the random waypoint and the target; the
            // middle point has z 0.
            Vector3[] wayPoints = new Vector3[3];
            wayPoints.SetValue( this.transform.position, 0 );
            wayPoints.SetValue( wayPoint, 1 );
            wayPoints.SetValue( posTarget, 2 );

            return wayPoints;
        }

        protected virtual void DestroyShip() { }

        protected virtual void OnKillLinearMovement() { }
        protected virtual void OnCompleteCurveMovement() { }

        protected virtual void OnKillLinearMovement( TakeIdleRewardCtrl.TargetLoc tl ) { }
        protected virtual void OnCompleteCurveMovement( TakeIdleRewardCtrl.TargetLoc tl ) { }
    }
}
