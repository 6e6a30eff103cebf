/*
 * Idle reward drop that carries a Valu icon from IconPool; the icon stays hidden until
 * ShowContent, and DeinitValuIconShip returns it to the pool.
 */
using DG.Tweening;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.EffectLayer
{
    // Valu Icon 지급 보상의 떨어지는 리소스 오브젝트입니다.
    public class TakeIdleRewardValuIconShip : TakeIdleRewardShip
    {
        public Transform ContentBase;
        Icon _valuIcon;

        public void InitValuIconShip( FF.Types.Valu.ValuObj valuObj )
        {
            _valuIcon = IconPool.Instance.Get( valuObj, ContentBase );
            _valuIcon.gameObject.SetActive( false );
        }

        public void DeinitValuIconShip()
        {
            if( _valuIcon )
            {
                // The icon goes back through the pool and the field is cleared, so repeat calls
                // and any later ShowContent do nothing.
                Utilities.GameObjectPool<string, Icon>.Return( _valuIcon );
                _valuIcon = null;
            }
        }

        public override void ShowContent()
        {
            if( _valuIcon )
            {
                _valuIcon.gameObject.SetActive( true );
            }
        }
    }
}
