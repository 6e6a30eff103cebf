/*
 * Pairs a UI Selectable with an unlock content type, a click sound id and a listener-removal
 * callback. InstanceID stays 0 until Initialize runs, and Destory runs the callback and clears
 * every field.
 */
using FF;
using System;
using UI.Tooltip;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    [Serializable]
    public class UISelectableComponent
    {
        private const string ASSERT_MEEASGE_INSTANCE_NULL = "Instance is Null";
        private int m_nInstanceID = 0;
        public Selectable UIComponent;
        public UnlockContentsType UnlockContentType;
        public Action RemoveAllListener;

        /// <summary>
        /// The eType argument is stored in UnlockContentType.
        /// An empty sfx id keeps UI_TOUCH.
        /// </summary>
        public UISelectableComponent(Selectable kUIComponent, UnlockContentsType eType = UnlockContentsType.NONE, string strSfxID = "")
        {
            UIComponent = kUIComponent;
            UnlockContentType = eType;
            if(!string.IsNullOrEmpty(strSfxID))
            { 
                ClickSfxID = strSfxID;
            }
        }

        public void Initialize()
        {
            m_nInstanceID = UIComponent.GetInstanceID();
        }

        public void Destory()
        {
            // RemoveAllListener must be assigned before Destory is called, since invoking a null
            // delegate throws.
            RemoveAllListener();
            RemoveAllListener = null;
            UIComponent = null;
            UnlockContentType = UnlockContentsType.NONE;
            ClickSfxID = null;
        }

        public int InstanceID
        {
            get
            {
                return m_nInstanceID;
            }
        }
        /// <summary>
        /// Default sound id, kept when the constructor gets an empty or null id.
        /// </summary>
        public string ClickSfxID = "UI_TOUCH";
    }
}
