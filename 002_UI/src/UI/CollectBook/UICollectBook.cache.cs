/*
 * Base for one collect-book page: it holds the page's root GameObject, its type, a shared info
 * bridge and the asset service, and shows or hides the page by toggling that root. Initialize must
 * run before OpenContent or CloseContent, since both dereference the stored root. Destroy drops
 * every reference and resets the type to NONE.
 */
using UnityEngine;
using GameData;
using GameData.JsonObject;

namespace UI.CollectBook
{
    public abstract class UICollectBook : ICollectBookOpenClose, IAndroidBackButtonControl
    {
        protected GameObject                m_kOwnGameObject    = null;
        protected ECollectBookType          m_eCollectBookType  = ECollectBookType.NONE;
        protected UICollectBookInfoBridge   m_kInfoBridge       = null;

        protected Meta.IUnityAssetService s_kAssetService = null;

        public UICollectBook(ECollectBookType eType)
        {
            m_eCollectBookType = eType;
        }

        public virtual void Initialize(GameObject kOwnObject, UICollectBookInfoBridge kInfoBridge)
        {
            m_kOwnGameObject    = kOwnObject;
            m_kInfoBridge       = kInfoBridge;
            s_kAssetService     = Contexts.Meta.AssetService;
        }

        public ECollectBookType GetCollectBookType()
        {
            return m_eCollectBookType;
        }

        public virtual void OpenContent()
        {
            m_kOwnGameObject.SetActive(true);
        }

        public virtual void CloseContent()
        {
            m_kOwnGameObject.SetActive(false);
        }

        /// <summary>
        /// The Android back button closes the page through CloseContent, so a subclass that
        /// overrides CloseContent also changes what the back button does.
        /// </summary>
        public virtual void OnAndroidBackButton()
        {
            CloseContent();
        }

        public virtual void Destroy()
        {
            s_kAssetService     = null;
            m_kOwnGameObject    = null;
            m_kInfoBridge       = null;
            m_eCollectBookType  = ECollectBookType.NONE;
        }
    }
}
