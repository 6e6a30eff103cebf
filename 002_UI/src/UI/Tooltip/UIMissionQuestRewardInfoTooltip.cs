/*
 * Tooltip listing the reward icons of a mission quest point reward. ShowTooltip picks a pivot from
 * the screen quadrant of the touch point, places the tooltip there and fills one icon panel per
 * reward with icons from IconPool. CloseTooltip returns those icons and hides every panel, so the
 * next showing starts from an empty set.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using System.Collections.Generic;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Tooltip
{
    public class UIMissionQuestRewardInfoTooltip : UITooltip
    {
        [SerializeField]
        private List<RectTransform> m_listIconPanels;

        /// <summary>
        /// Icons taken from the pool for the current showing; emptied on close.
        /// </summary>
        List<Icon> m_listIcons = new List<Icon>();

        /// <summary>
        /// Starts with every panel hidden so that only panels for actual rewards appear.
        /// </summary>
        protected void Awake()
        {
            InactiveAllIconSlot();
        }

        public void ShowTooltip(Vector2 vecInputPosition, string strPointRewardID)
        {
            Vector2 vecTooltipPosition = vecInputPosition;
            ETooltipPivotType eTooltipPivotType = GetTooltipPivotByScreenQuadrant(vecInputPosition);
            Vector2 vecTooltipPivot = GetTooltipPivot(eTooltipPivotType);
            // Reward values come from the world context for this point reward id; each one becomes
            // one icon below.
            List<ValuObj> listRewardInfo = Contexts.World.GetAsmtQuestPointReward(strPointRewardID);

            m_kTooltipTransform.pivot = vecTooltipPivot;
            m_kTooltipTransform.position = vecTooltipPosition;
            
            UpdateRewardIconInfoPanel(listRewardInfo);

            gameObject.SetActive(true);
        }

        private void UpdateRewardIconInfoPanel(List<ValuObj> listRewardInfos)
        {
            Icon icon = null;
            int iCount = listRewardInfos.Count;
            // Panel idx holds reward idx, so the reward list must not be longer than
            // m_listIconPanels. Panels past the reward count stay hidden from the previous close.
            for (int idx = 0; idx < iCount; idx++)
            {
                m_listIconPanels[idx].gameObject.SetActive(true);
                icon = IconPool.Instance.Get(listRewardInfos[idx]);
                icon.TouchPanel.SetActive(false);
                icon.transform.SetParent(m_listIconPanels[idx], false);
                m_listIcons.Add(icon);
            }
        }

        public override void CloseTooltip()
        {
            base.CloseTooltip();
            ReturnRewardIcons();
            InactiveAllIconSlot();
        }

        void ReturnRewardIcons()
        {
            if (m_listIcons != null)
            {
                int iCount = m_listIcons.Count;
                for (int idx = 0; idx < iCount; idx++)
                {
                    var icon = m_listIcons[idx];
                    // Detached from its panel before going back to the pool, so the pooled icon is
                    // no longer under this tooltip.
                    icon.transform.SetParent(null, false);
                    Utilities.GameObjectPool<string, Icon>.Return(icon);
                }
                m_listIcons.Clear();
            }
        }

        void InactiveAllIconSlot()
        {
            int iCount = m_listIconPanels.Count;
            for (int idx = 0; idx < iCount; idx++)
            {
                m_listIconPanels[idx].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns any icons still held to the pool, then drops both lists.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            if (m_listIcons != null)
            {
                for (int idx = 0; idx < m_listIcons.Count; idx++)
                {
                    Utilities.GameObjectPool<string, Icon>.Return(m_listIcons[idx]);
                    m_listIcons[idx] = null;
                }
            }
            m_listIconPanels.Clear();
            m_listIconPanels = null;

            m_listIcons.Clear();
            m_listIcons = null;
        }
    }
}
