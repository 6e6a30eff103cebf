/*
 * Text-only tooltip with a title and a body whose height follows the content. The first two
 * overloads place the tooltip at a screen point, with a pivot chosen from that point's quadrant.
 * The third anchors it to a button's rect through GetTooltipPosition and sets a local position
 * instead.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Tooltip
{
    public class UITextTooltip : UITooltip
    {
        [SerializeField]
        private Text m_kTitle;
        [SerializeField]
        private Text m_kText;
        [SerializeField]
        private ContentSizeFitter m_kContentSizeFilter;

        public void ShowTooltip(Vector2 vecInputPosition, string strTextID)
        {
            Vector2 vecTooltipPosition = vecInputPosition;
            ETooltipPivotType eTooltipPivotType = GetTooltipPivotByScreenQuadrant(vecInputPosition);
            Vector2 vecTooltipPivot = GetTooltipPivot(eTooltipPivotType);

            // This overload leaves the title empty.
            SetText(string.Empty, strTextID);

            m_kTooltipTransform.pivot = vecTooltipPivot;
            m_kTooltipTransform.position = vecTooltipPosition;
            gameObject.SetActive(true);
        }
        public void ShowTooltip(Vector2 vecInputPosition, string strTitleTextID, string strDescTextID)
        {
            Vector2 vecTooltipPosition = vecInputPosition;
            ETooltipPivotType eTooltipPivotType = GetTooltipPivotByScreenQuadrant(vecInputPosition);
            Vector2 vecTooltipPivot = GetTooltipPivot(eTooltipPivotType);

            SetText(strTitleTextID, strDescTextID);

            m_kTooltipTransform.pivot = vecTooltipPivot;
            m_kTooltipTransform.position = vecTooltipPosition;
            gameObject.SetActive(true);
        }
        /// <summary>
        /// Pivots for the button and the tooltip are given by the caller here instead of being
        /// chosen from a screen quadrant.
        /// </summary>
        public void ShowTooltip(string strTextID, RectTransform kButtonTransform, ETooltipPivotType eTargetButtonPivot, ETooltipPivotType eTooltipPivot)
        {
            Vector2 vecTooltipPosition = Vector2.zero;

            SetText(string.Empty, strTextID);

            m_kTooltipTransform.pivot = GetTooltipPivot(eTooltipPivot);

            // Position comes from the button's transform and the requested button pivot. It is
            // applied as localPosition, unlike the other overloads.
            vecTooltipPosition = GetTooltipPosition(kButtonTransform, eTargetButtonPivot);

            m_kTooltipTransform.localPosition = vecTooltipPosition;

            gameObject.SetActive(true);
        }
        /// <summary>
        /// Puts the given strings into the title and body as they are. It then has the
        /// ContentSizeFitter recompute the height right away, so the new size is ready when the
        /// tooltip is positioned or fitted.
        /// </summary>
        private void SetText(string strTitleTextID, string strDescTextID)
        {
            m_kTitle.text = strTitleTextID;
            m_kText.text = strDescTextID;
            
            m_kContentSizeFilter.SetLayoutVertical();
        }

        /// <summary>
        /// Clears the references after the base cleanup.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_kText = null;
            m_kContentSizeFilter = null;
        }
    }
}
