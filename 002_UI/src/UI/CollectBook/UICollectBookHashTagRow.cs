/*
 * A UI row that shows a localized title and description pair over a background image whose
 * transparency can be changed separately.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.Unit;
using UI.CollectBook;
using Controllers;
using GameData.JsonObject;

namespace UI.CollectBook
{
    public class UICollectBookHashTagRow : MonoBehaviour
    {
        [SerializeField] private Image m_kBackgrounImage;
        [SerializeField] private LocalizedText m_kTitleText;
        [SerializeField] private LocalizedText m_kDescText;

        /// <summary>
        /// Both arguments are text IDs that LocalizedText resolves, not display strings.
        /// </summary>
        public void SetHashTagRowTexts(string strTitleTextID, string strDescTextID)
        {
            m_kTitleText.SetText(strTitleTextID);
            m_kDescText.SetText(strDescTextID);
        }

        public void SetBackgroundAlphaColor(float fAlphaValue)
        {
            // Color is a struct, so a copy is edited and assigned back. Only alpha changes and the
            // tint stays, so 0.5 gives half opacity.
            Color kChangeAlphaColor = m_kBackgrounImage.color;
            kChangeAlphaColor.a = fAlphaValue;
            m_kBackgrounImage.color = kChangeAlphaColor;
        }

        private void OnDestroy()
        {
            m_kTitleText = null;
            m_kDescText = null;
        }
    }
}
