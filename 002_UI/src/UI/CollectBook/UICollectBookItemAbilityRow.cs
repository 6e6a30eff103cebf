/*
 * One row of an ability list whose position, board alpha and localized text can be set once
 * Initialize has cached its RectTransform and Image.
 */
namespace UI.CollectBook
{
    using UnityEngine; // For MonoBehacviour
    using UnityEngine.UI; // For Image & Text

    public class UICollectBookItemAbilityRow : MonoBehaviour
    {
        #region Serialized Memeber
        [SerializeField]
        private LocalizedText m_kText;
        #endregion
        #region Member
        private RectTransform m_kRectTransform;
        private Image m_kBoardImage;
        #endregion
        #region Properties
        public float RowHeight
        {
            get { return m_kRectTransform.sizeDelta.y; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Must run before SetLocalPosition, SetAlphaColor or RowHeight, because all three use the
        /// components cached here.
        /// </summary>
        public void Initialize(float fPosY)
        {
            m_kRectTransform = gameObject.GetComponent<RectTransform>();
            m_kBoardImage = gameObject.GetComponent<Image>();
            SetLocalPosition(new Vector3(0.0f, fPosY, 0.0f));
        }

        public void SetLocalPosition(Vector3 vecTargetPosition)
        {
            m_kRectTransform.localPosition = vecTargetPosition;
        }

        public void SetAlphaColor(float fValue)
        {
            // Color is a struct, so the alpha is changed on a copy and the copy is assigned back.
            Color kAlphaColor = m_kBoardImage.color;
            kAlphaColor.a = fValue;
            m_kBoardImage.color = kAlphaColor;
        }

        /// <summary>
        /// Ability 텍스트를 설정한다.
        /// </summary>
        /// <param name="strTextID">사용할 Lozalized Text의 ID (Key 값)</param>
        public void SetAbilityText(string strTextID)
        {
            m_kText.SetText(strTextID);
        }

        //Unity Events
        private void OnDestroy()
        {
            m_kRectTransform = null;
            m_kBoardImage = null;
            m_kText = null;
        }
        #endregion
    }
}
