/*
 * Shows what an action costs in gold and in region pieces. Each amount the player cannot yet cover
 * is wrapped in a rich-text color tag. Region rows are set up in the inspector, and callers find
 * them by region.
 */
using GameEnums;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class RequireResourcePanel : MonoBehaviour
    {
        /// <summary>
        /// One inspector-assigned row per region. Lookups take the first row whose Region matches.
        /// </summary>
        [System.Serializable]
        public class RequireRegionPiecePanel
        {
            public GameObject GameObject;
            public Region Region;
            public UnityEngine.UI.Text RequireRegionPieceText;
        }

        public GameObject GoldPanel;
        public UnityEngine.UI.Text RequireGoldText;
        public List<RequireRegionPiecePanel> RequireRegionPiecePanels;

        public void SetActiveGoldPanel(bool isActive)
        {
            GoldPanel.SetActive(isActive);
        }

        /// <summary>
        /// Only the required amount is shown. It is highlighted when the player's gold is below it:
        /// requiring 500 with 300 gold gives the colored "500", while 500 with 500 gold is plain.
        /// </summary>
        public void SetRequireGoldText(int requireGold, int gold)
        {
            if (gold < requireGold)
                RequireGoldText.text = $"<color=#ffa500ff>{requireGold}</color>";
            else
                RequireGoldText.text = $"{requireGold}";
        }

        /// <summary>
        /// 찾지못하면 말없이 리턴.
        /// </summary>
        public void SetActiveRequireRegionPiecePanel(Region region, bool isActive)
        {
            var panel = RequireRegionPiecePanels.Find(item => item.Region == region);
            if (panel == null)
                return;

            panel.GameObject.SetActive(isActive);
        }

        /// <summary>
        /// 찾지못하면 말없이 리턴.
        /// </summary>
        public void SetRequireRegionPieceText(Region region, int requireRegionPiece, int regionPiece)
        {
            var panel = RequireRegionPiecePanels.Find(item => item.Region == region);
            if (panel == null)
                return;

            if (regionPiece < requireRegionPiece)
                panel.RequireRegionPieceText.text = $"<color=#ffa500ff>{requireRegionPiece}</color>/{regionPiece}";
            else
                panel.RequireRegionPieceText.text = $"{requireRegionPiece}/{regionPiece}";
        }
    }
}
