/*
 * Mission-quest reward drop whose icon image is cached under its own transform. Initialize leaves
 * the whole object inactive, ShowContent reactivates it when movement starts, and Deinitialize
 * returns the image to the cache.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.EffectLayer
{
    // 미션 퀘스트 지급 보상의 떨어지는 리소스 오브젝트
    public class TakeMissionQuestRewardIconImage : TakeMissionQuestRewardShip
    {
        GameObject  m_kIconImage;

        public void Initialize( string assetbundleName, string strIconImagePath )
        {
            m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache( Utilities.ContentID.Common )
                .Get( assetbundleName, strIconImagePath, transform );

            m_kIconImage.gameObject.SetActive( true );

            // 아이콘 이미지 콤포넌트들은 모두 활성화시킨체 둔다
            var imageRenderer   = m_kIconImage.GetComponent<Image>();
            var shadowRenderer  = m_kIconImage.GetComponent<Shadow>();
            var outlineRenderer = m_kIconImage.GetComponent<Outline>();
            // The cached icon must carry Image, Shadow and Outline components, or these
            // assignments fail; all three are enabled again on every reuse.
            imageRenderer.enabled   = true;
            shadowRenderer.enabled  = true;
            outlineRenderer.enabled = true;

            // UI카메라 나을 이 인스턴스가 가로막고 있으므로, 이 게임오브젝트 자체를 일단 비활성화 시킨체 둔다.
            gameObject.SetActive( false );
        }

        public void Deinitialize()
        {
            if( m_kIconImage != null )
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache( Utilities.ContentID.Common ).Return( m_kIconImage );
                m_kIconImage = null;
            }
        }

        public override void ShowContent()
        {
            // After Deinitialize nothing is shown, because the image reference is cleared there.
            if( m_kIconImage != null )
            {
                gameObject.SetActive( true );
            }
        }
    }
}
