/*
 * A unit card in the collection book grid. It holds a unit tree record and a thumbnail object lent
 * by the caller. Initialize stores the click and return callbacks and binds the button. Reset
 * swaps in a new record and thumbnail, returning the previous thumbnail first. Clear hands the
 * current thumbnail back through the return callback and forgets it. Initialize has to run before
 * Reset or Clear, because both call the return callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Sirenix.OdinInspector;
using GameData.JsonObject;

namespace UI.CollectBook
{
    public class UICollectBookUnitCard : MonoBehaviour
    {
        [SerializeField]
        private Transform m_kThumbnailPanel;

        [SerializeField]
        private Button m_kButton;

        private UnitTree m_kUnitTreeInfo;
        public UnitTree UnitTreeInfo => m_kUnitTreeInfo;

        /// <summary>
        /// Gives a thumbnail back to whoever lent it; it is called whenever the card lets go of
        /// one.
        /// </summary>
        private Action<GameObject> m_funcRetrunThumnail;
        private Action<UICollectBookUnitCard> m_funcOnClickCard;

        private GameObject m_kThumbnail;

        private void Awake()
        {
        }

        /// <summary>
        /// Each call adds another button listener, so calling this twice makes one click fire
        /// funcOnClick twice.
        /// </summary>
        public void Initialize(UnitTree kUnitTreeInfo, Action<UICollectBookUnitCard> funcOnClick, Action<GameObject> funcReturnThumbnail)
        {
            m_kUnitTreeInfo = kUnitTreeInfo;
            m_funcRetrunThumnail = funcReturnThumbnail;

            m_funcOnClickCard = funcOnClick;

            BindButtonListener();
        }

        /// <summary>
        /// kThumbnail must not be null; it is reparented under the card's thumbnail panel and
        /// activated.
        /// </summary>
        public void Reset(UnitTree kUnitTreeInfo, GameObject kThumbnail)
        {
            m_kUnitTreeInfo = kUnitTreeInfo;
            UpdateThumbnail(kThumbnail);
        }

        public void Clear()
        {
            // Without a thumbnail there is nothing to return, so repeated calls are harmless.
            if (m_kThumbnail == null)
                return;

            m_funcRetrunThumnail(m_kThumbnail);
            m_kThumbnail = null;
        }


        private void BindButtonListener()
        {
            m_kButton.onClick.AddListener(OnClickUnitCard);
        }

        private void UpdateThumbnail(GameObject kThumbnail)
        {
            RectTransform kRectTransform = kThumbnail.GetComponent<RectTransform>();

            // The old thumbnail goes back to its lender before the new one is taken, so the card
            // holds at most one.
            if (m_kThumbnail != null)
            {
                m_funcRetrunThumnail(m_kThumbnail);
                m_kThumbnail = null;
            }

            m_kThumbnail = kThumbnail;

            m_kThumbnail.transform.SetParent(m_kThumbnailPanel);
            m_kThumbnail.transform.localPosition = Vector3.one;
            m_kThumbnail.SetActive(true);
        }

        private void OnClickUnitCard()
        {
            // Clicks before Initialize, or after OnDestroy cleared the callback, are ignored.
            if (m_funcOnClickCard == null)
                return;

            m_funcOnClickCard(this);
        }

        private void OnDestroy()
        {
            m_kUnitTreeInfo = null;
            m_funcRetrunThumnail = null;
            m_funcOnClickCard = null;

            m_kThumbnailPanel = null;
            m_kThumbnail = null;

            // Listeners are removed before the button reference is dropped.
            m_kButton.onClick.RemoveAllListeners();
            m_kButton = null;
        }
    }
}
