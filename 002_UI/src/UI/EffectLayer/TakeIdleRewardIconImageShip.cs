/*
 * Idle reward drop that carries an item icon. The icon is taken from the common object cache under
 * ContentBase and stays hidden until the movement calls ShowContent; DeinitIconImageShip hands it
 * back to the cache.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.EffectLayer
{
    // Icon(Ex.소모품, 조각 아이템 등) 지급 보상의 떨어지는 리소스 오브젝트입니다.
    public class TakeIdleRewardIconImageShip : TakeIdleRewardShip
    {
        public Transform                    ContentBase;
        GameObject                          _iconImage;

        public void InitIconImageShip( string assetbundleName, string iconImagePath )
        {
            _iconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache( Utilities.ContentID.Common )
                .Get( assetbundleName, iconImagePath, ContentBase );

            _iconImage.gameObject.SetActive( false );
        }

        public void DeinitIconImageShip()
        {
            if( _iconImage )
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache( Utilities.ContentID.Common ).Return( _iconImage );
                // Clearing the field makes a second deinit call, or a later ShowContent, do
                // nothing.
                _iconImage = null;
            }
        }

        public override void ShowContent()
        {
            if( _iconImage )
            {
                _iconImage.gameObject.SetActive( true );
            }
        }
    }
}
