/*
 * Spawns mission-quest reward icons that fly from a start point to a destination along random
 * curves. It listens for mission reward events only while enabled. Each flying icon returns its
 * image to the cache when its movement ends.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Views.Config;

namespace UI.EffectLayer
{
    public class TakeMissionQuestRewardCrtl : MonoBehaviour, ITakeMissionQuestRewardEventHandler
    {
        [SerializeField]
        Transform                                   m_kParentTransform;

        void OnEnable()
        {
            FF.GameInst.EventManager.StartListening<ITakeMissionQuestRewardEventHandler>( gameObject );
        }

        void OnDisable()
        {
            FF.GameInst.EventManager.StopListening<ITakeMissionQuestRewardEventHandler>( gameObject );
        }

        public void EnqueueIconImageDrops( string assetbundleName, string strIconImagePath, Vector3 vecStartPosition, Vector3 vecDestPosition, int nPointAmount )
        {
            TakeMissionQuestRewardEffectSO effectConfig = TakeMissionQuestRewardEffectSO.GetStatic();

            // At most 50 icons are spawned, and each starts ImageGap later than the one before:
            // 120 points with a 0.05 gap gives 50 icons delayed from 0 to 2.45 seconds, and zero
            // or fewer points spawn none.
            int nDepositLimitCount  = Math.Min( nPointAmount, 50 );
            float fTimeGap          = 0.0f;
            for (int i = 0; i < nDepositLimitCount; ++i)
            {
                AddIconImageShip( assetbundleName, strIconImagePath, vecStartPosition, vecDestPosition, fTimeGap );
                fTimeGap += effectConfig.ImageGap;
            }
        }

        private void AddIconImageShip( string assetbundleName, string iconImagePath, Vector3 vecStartPosition, Vector3 vecDestPosition, float startDelay )
        {
            GameObject iconImage = new GameObject("MissionQeustRewardIconImageShip", typeof(RectTransform));
            var icon = iconImage.AddComponent<TakeMissionQuestRewardIconImage>();
            icon.Initialize( assetbundleName, iconImagePath );
            // The icon is parented without keeping its world position, and only then is its world
            // position set, so it starts exactly at vecStartPosition.
            iconImage.transform.SetParent( m_kParentTransform, false );

            iconImage.transform.position = vecStartPosition;

            TakeMissionQuestRewardEffectSO effectConfig = TakeMissionQuestRewardEffectSO.GetStatic();

            icon.SetupCurveMovement(
                vecDestPosition,
                startDelay,
                effectConfig.ImageMoveTime,
                effectConfig.CurveMovementWayPointAreaMinDepthRate,
                effectConfig.CurveMovementWayPointAreaMaxDepthRate,
                effectConfig.CurveMovementWayPointAreaWidthRate,   
                delegate
                {
                    // When the path tween is killed, which also happens after it finishes, the
                    // icon image goes back to the cache.
                    icon.Deinitialize();
                } );
        }
    }
}
