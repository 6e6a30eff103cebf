/*
 * Coordinates the collection book screens. It owns an info bridge, a container of book views keyed
 * by type, and a view stack where only the top view is open. Initialize registers each view found
 * under the parent object and subscribes to the bridge's entry-clicked event. Opening a book
 * pushes its view and records its type. Back pops a view and either returns to the view below or,
 * once the stack is empty, invokes the caller's village-library back event.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.Unit;
using UnityEngine.Events;
using System;
using GameData.JsonObject;
using Utilities;

namespace UI.CollectBook
{
    public class UICollectBookManager
    {
        private const string ASSERT_MESSAGE_FOUND_FAIL_GAMEOBJECT = "Find Fail GameObject";

        private UICollectBookContainer m_kCollectBookContainer;
        private UICollectBookViewStack m_kViewStack;
        private UICollectBookInfoBridge m_kInfoBridge;
        private ECollectBookType m_eNowOpenedCollcectBookType;
        public ECollectBookType NowOpenedCollectBookType => m_eNowOpenedCollcectBookType;

        public UICollectBookManager()
        {
            // Created before the container because the container's constructor takes the bridge.
            m_kInfoBridge = new UICollectBookInfoBridge();
            m_kCollectBookContainer = new UICollectBookContainer(m_kInfoBridge);
            m_kViewStack = new UICollectBookViewStack();
        }

        public void Initialize(GameObject kParentGameObject)
        {
            Transform kParentTransform = kParentGameObject.transform;
            m_kInfoBridge.Initialize();
            m_kCollectBookContainer.Initialize();
            m_kViewStack.Initialize();
            FindAllParentGameObject(kParentTransform);
            // Subscribed last so that bridge events only arrive once the views are registered.
            m_kInfoBridge.SubscribeEntryClicked(OpenCollectBookContent);

        }

        private void FindAllParentGameObject(Transform kParent)
        {
            string strFindGameObjectName = string.Empty;
            Transform kFindContentTransform = null;
           
            // Walks every enum value except NONE and maps it to a child name with
            // ToGameObjectName. The first name not found stops registration of the remaining
            // types.
            foreach (ECollectBookType eValue in Enum.GetValues(typeof(ECollectBookType)))
            {
                if (eValue == ECollectBookType.NONE)
                    continue;

                strFindGameObjectName = eValue.ToGameObjectName();
                kFindContentTransform = kParent.Find(strFindGameObjectName);
                if (kFindContentTransform == null)
                {
                    return;
                }

                m_kCollectBookContainer.AddCollectBookGameObject(eValue, kFindContentTransform);
            }
        }

        public void OpenCollectBookContent(ECollectBookType eOpenContentType)
        {
            // The container is indexed by type; the chosen view becomes the top of the stack and
            // is opened by Push.
            UICollectBook kOpenContent = m_kCollectBookContainer[eOpenContentType];
            m_kViewStack.Push(kOpenContent);
            SetCurrentCollectBookType(eOpenContentType);
        }

        public void ViewStackClear()
        {
            // On an empty stack the method does nothing, so the bridge info is not cleared and the
            // current type is left as it is.
            if (m_kViewStack.Count <= 0)
                return;

            m_kViewStack.AllPop();
            m_kInfoBridge.ClearAllInfo();
            SetCurrentCollectBookType(ECollectBookType.NONE);
        }

        /// <summary>
        /// At least one view must be open: the stack's Pop reaches Stack.Pop, which throws on an
        /// empty stack. With [Main, Unit], Unit closes, Main reopens and Main's type becomes
        /// current. With [Main] alone, the stack empties, the event fires and the type becomes
        /// NONE.
        /// </summary>
        public void OnClickBackButton(UnityEvent kfuncOnClickVillageLibraryBackButton)
        {
            m_kViewStack.Pop();

            ECollectBookType eType = ECollectBookType.NONE;
            if (m_kViewStack.Count > 0)
                eType = m_kViewStack.Peek().GetCollectBookType();
            else
                kfuncOnClickVillageLibraryBackButton.Invoke();

            SetCurrentCollectBookType(eType);
        }

        private void SetCurrentCollectBookType(ECollectBookType eType)
        {
            m_eNowOpenedCollcectBookType = eType;
        }

        /// <summary>
        /// Tears down stack, container and bridge in that order and nulls them, so the manager
        /// cannot be used again.
        /// </summary>
        public void Destory()
        {
            m_kViewStack.Destroy();
            m_kViewStack = null;

            m_kCollectBookContainer.Destroy();
            m_kCollectBookContainer = null;

            m_kInfoBridge.Destroy();
            m_kInfoBridge = null;

            m_eNowOpenedCollcectBookType = ECollectBookType.NONE;
        }
    }
}
