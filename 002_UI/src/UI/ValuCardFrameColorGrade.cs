/*
 * Places a grade-coloured frame prefab from the "ui_unitcard" bundle under a panel. The string
 * Setup parses the grade name case-insensitively and returns null when no GradeName matches. The
 * enum Setup destroys the panel's existing children before creating the new frame, and returns
 * that frame.
 */
using System;
using System.Text;
using GameEnums;
using Meta;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI{
    public class ValuCardFrameColorGrade : MonoBehaviour
    {
        public Transform cardFrameColorGradePanel;

        public GameObject Setup(string colorGrade, bool isUnit)
        {
            GradeName enumGradeName;
            if (Enum.TryParse(colorGrade, true, out enumGradeName))
            {
                return Setup(enumGradeName, isUnit);
            }

            return null;
        }
        
        /// <summary>
        /// Both path helpers build "Frame/" followed by the enum name, so unit and non-unit cards
        /// load the same prefab for a given grade.
        /// </summary>
        public GameObject Setup(GradeName cardFrameColorGrade, bool isUnit)
        {
            var framePrefabPath = "";
            if (isUnit)
            {
                framePrefabPath = GetUnitCardFramePrefabPath(cardFrameColorGrade);
            }
            else
            {
                framePrefabPath = GetValuCardFramePrefabPath(cardFrameColorGrade);
            }

            // Clearing first leaves only the new frame under the panel, even after repeated calls.
            cardFrameColorGradePanel.gameObject.DestroyAllChildren();
            
            return Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", framePrefabPath).CreateInst(cardFrameColorGradePanel);
        }

        #region Frame Resource

        private string GetUnitCardFramePrefabPath(GradeName cardFrameColorGrade)
        {
            return new StringBuilder("Frame/").Append(cardFrameColorGrade.ToString()).ToString();
        }

        private string GetValuCardFramePrefabPath(GradeName cardFrameColorGrade)
        {
            return new StringBuilder("Frame/").Append(cardFrameColorGrade.ToString()).ToString();
        }

        #endregion
    }
}
