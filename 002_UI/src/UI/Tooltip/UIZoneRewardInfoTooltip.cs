/*
 * Tooltip showing what one zone pays out in idle rewards for gold, crystal and essence.
 * ShowTooltip places it by the screen quadrant of the touch point and fills the first three
 * UIRewardAmountElement entries. Each amount is the per-clear-time drop scaled by
 * GetRewardAmountAffectValue. Icons taken from the pool are tracked in m_listIcons, which is
 * created in Awake and emptied on close.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using System.Collections.Generic;
using UI.Icons;
using UnityEngine;

namespace UI.Tooltip
{
    public class UIZoneRewardInfoTooltip : UITooltip
    {
        [SerializeField]
        private List<UIRewardAmountElement> m_listRewardAmountElement;   

        /// <summary>
        /// Text ids for the three amount rows, used in the fixed order gold, crystal, essence.
        /// </summary>
        const string REWARD_GOLD_TEXT_ID = "NEGLECT_REWARD_GOLD";
        const string REWARD_CRYSTAL_TEXT_ID = "NEGLECT_REWARD_CRYSTAL";
        const string REWARD_ESSENCE_TEXT_ID = "NEGLECT_REWARD_ESSENCE";

        List<Icon> m_listIcons;

        /// <summary>
        /// The list is created here because the close and destroy paths iterate it.
        /// </summary>
        protected void Awake()
        {
            m_listIcons = new List<Icon>();
        }

        public void ShowTooltip(Vector2 vecInputPosition, FieldZoneV2 kFieldZoneInfo, ZoneRewardPercentageInfo kPrecentageInfo)
        {
            Vector2 vecTooltipPosition = vecInputPosition;
            ETooltipPivotType eTooltipPivotType = GetTooltipPivotByScreenQuadrant(vecInputPosition);
            Vector2 vecTooltipPivot = GetTooltipPivot(eTooltipPivotType);

            m_kTooltipTransform.pivot = vecTooltipPivot;
            m_kTooltipTransform.position = vecTooltipPosition;

            UpdateTooltipInfo(kFieldZoneInfo, kPrecentageInfo);

            gameObject.SetActive(true);
        }

        void UpdateTooltipInfo(FieldZoneV2 kFieldZoneInfo, ZoneRewardPercentageInfo kPrecentageInfo)
        {
            UpdatePrecentageInfoPanel(kFieldZoneInfo);
            UpdateRewardIconInfoPanel(kFieldZoneInfo);
        }

        /// <summary>
        /// Each amount is this zone's drop per clear time times the scale factor, truncated to
        /// long. The element list must hold at least three entries. Example: with a factor of 0.1,
        /// a gold drop of 1234.5 shows as 123.
        /// </summary>
        void UpdatePrecentageInfoPanel(FieldZoneV2 kFieldZoneInfo)
        {
            double fRewardAmountAffectValue = GetRewardAmountAffectValue();

            int iZoneID = kFieldZoneInfo.zone;

            long iRewardGold = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.gold, iZoneID, true) * fRewardAmountAffectValue);

            long iRewardDia = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.diamond, iZoneID, true) * fRewardAmountAffectValue);

            long iRewardEssence = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.essence, iZoneID, true) * fRewardAmountAffectValue);

            m_listRewardAmountElement[0].SetRewardAmountText(REWARD_GOLD_TEXT_ID, iRewardGold);
            // The crystal row is filled from the diamond currency.
            m_listRewardAmountElement[1].SetRewardAmountText(REWARD_CRYSTAL_TEXT_ID, iRewardDia);
            m_listRewardAmountElement[2].SetRewardAmountText(REWARD_ESSENCE_TEXT_ID, iRewardEssence);
        }

        /// <summary>
        /// Example: with IDLE_REW_CLEAR_TIME at 600 the factor is 60 / 600 = 0.1.
        /// </summary>
        private double GetRewardAmountAffectValue()
        {
            //보상시간 / 전체클리어시간
            return 60d / Contexts.GetConstant<double>("IDLE_REW_CLEAR_TIME");
        }

        private void UpdateRewardIconInfoPanel(FieldZoneV2 kFieldZoneInfo)
        {
            List<ValuObj> listValus = new List<ValuObj>();

            Icon icon = null;
            int iCount = Mathf.Min(listValus.Count, 8);
            for (int idx = 0; idx < iCount; idx++)
            {
                m_listRewardAmountElement[idx].m_kInfoPanel.gameObject.SetActive(true);
                icon = IconPool.Instance.Get(listValus[idx]);
                icon.TouchPanel.SetActive(false);
                icon.transform.SetParent(m_listRewardAmountElement[idx].m_kInfoPanel, false);
                m_listIcons.Add(icon);
            }
        }

        public override void CloseTooltip()
        {
            base.CloseTooltip();
            ReturnRewardIcons();
        }

        /// <summary>
        /// Each icon is detached before it returns to the pool, and the list is emptied for the
        /// next showing.
        /// </summary>
        void ReturnRewardIcons()
        {
            for(int idx = 0; idx < m_listIcons.Count; idx++)
            {
                var icon = m_listIcons[idx];
                icon.transform.SetParent(null, false);
                Utilities.GameObjectPool<string, Icon>.Return(icon);
            }
            m_listIcons.Clear();
        }

        /// <summary>
        /// Returns any icons still held to the pool, then destroys each reward amount element and
        /// drops both lists.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if(m_listIcons != null)
            {
                for(int idx = 0; idx < m_listIcons.Count; idx++)
                {
                    Utilities.GameObjectPool<string, Icon>.Return(m_listIcons[idx]);
                    m_listIcons[idx] = null;
                }
            }
            m_listIcons.Clear();
            m_listIcons = null;

            for (int idx = 0; idx < m_listRewardAmountElement.Count; idx++)
            {
                m_listRewardAmountElement[idx].Destroy();
                m_listRewardAmountElement[idx] = null;
            }

            m_listRewardAmountElement?.Clear();
            m_listRewardAmountElement = null;
        }
    }
}
