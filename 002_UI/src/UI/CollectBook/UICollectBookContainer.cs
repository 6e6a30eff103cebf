/*
 * Creates collect-book pages lazily and caches one per type. Callers first register each page's
 * root object with AddCollectBookGameObject. The first GetCollectBook or indexer call for a type
 * then asks the factory for a page, initializes it with that root and the shared info bridge, and
 * stores it; later calls return the same instance. Destroy tears down every created page before
 * dropping the maps and the factory.
 */
using UnityEngine;
using System.Collections.Generic;
using UI.CollectBook;

namespace UI.CollectBook
{
    public class UICollectBookContainer
    {
        const string ASSERT_MESSAGE_CONTAINS_KEY = "Contains Key";

        /// <summary>
        /// Keyed by the enum cast to int, and holds only pages that have already been requested.
        /// </summary>
        Dictionary<int, UICollectBook>     m_dicCollectBooks           = null;
        Dictionary<int, GameObject>        m_dicCollectBookGameObjects = null;
        UICollectBookFactory               m_kCollectBookFactory       = null;
        UICollectBookInfoBridge            m_kInfoBridge               = null;

        public UICollectBook this[ECollectBookType eCollectBookType]
        {
            get
            {
                return GetCollectBook(eCollectBookType);
            }
        }

        //---------------------------------------------------------------------
        public UICollectBookContainer(UICollectBookInfoBridge kInfoBridge)
        {
            m_kInfoBridge               = kInfoBridge;
            m_dicCollectBooks           = new Dictionary<int, UICollectBook>();
            m_dicCollectBookGameObjects = new Dictionary<int, GameObject>();
            m_kCollectBookFactory       = new UICollectBookFactory();
        }

        //---------------------------------------------------------------------
        public void Initialize()
        {
            m_kCollectBookFactory.Initialize();
        }

        //---------------------------------------------------------------------
        public void AddCollectBookGameObject(ECollectBookType eCollectBookType, Transform kGameObject)
        {
            // Dictionary.Add throws if the same type is registered twice.
            m_dicCollectBookGameObjects.Add((int)eCollectBookType, kGameObject.gameObject);
        }

        public UICollectBook GetCollectBook(ECollectBookType eCollectBookType)
        {
            UICollectBook kCollectBook = null;
            int nType = (int)eCollectBookType;
            // Throws KeyNotFoundException when no root object was registered for this type, even
            // if a page for it is already cached.
            GameObject kGameObject = m_dicCollectBookGameObjects[nType];
            if (m_dicCollectBooks.ContainsKey(nType))
            {
                kCollectBook = m_dicCollectBooks[nType];

            }
            else
            {
                // The factory returns null for a type it has no case for, so only handled types
                // may be requested here. Initialize runs once per page, on creation only.
                kCollectBook = m_kCollectBookFactory.CreateCollectBook(eCollectBookType);
                kCollectBook.Initialize(kGameObject, m_kInfoBridge);
                m_dicCollectBooks.Add(nType, kCollectBook);
            }

            return kCollectBook;
        }

        //---------------------------------------------------------------------
        public void Destroy()
        {
            // Only pages that were actually created are destroyed; registered roots without a page
            // are just forgotten.
            foreach (var item in m_dicCollectBooks)
            {
                item.Value.Destroy();
            }
            m_dicCollectBooks.Clear();
            m_dicCollectBooks = null;

            m_dicCollectBookGameObjects.Clear();
            m_dicCollectBookGameObjects = null;

            m_kCollectBookFactory.Destory();
            m_kCollectBookFactory = null;

            m_kInfoBridge = null;
        }
    }
}
