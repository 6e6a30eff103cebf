/*
 * Keeps at most one tooltip open at a time on this screen. Each Show or Open method takes a
 * tooltip from SPAPool under this transform, fills and activates it, and registers it through
 * SetTooltip, which closes and returns any previous one. It then turns on the close background and
 * shifts the tooltip to stay inside m_kTooltipView. CloseCurrentOpenedTooltip, also reached from
 * the Android back button, undoes all of that. Initialize must run before zone reward tooltips are
 * shown, since it creates the map data helper they read.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Asset;
using UI.Icons;
using UI.MainLobby;
using UI.Unit;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Tooltip
{
    public class TooltipManager : MonoBehaviour, IAndroidBackButtonControl
    {
        [SerializeField]
        private GameObject m_kTooltipView;
        [SerializeField]
        private GameObject m_kTooltipCloseBackgroundObject;

        /// <summary>
        /// Created in Initialize and destroyed in OnDestroy; only the zone reward tooltip reads it.
        /// </summary>
        ProgressMapDataHelper m_kMapDataHelper;

        /// <summary>
        /// The tooltip currently shown, or null; IsTooltipOpened reports on this field.
        /// </summary>
        UITooltip _tooltip;

        public void Initialize()
        {
            m_kMapDataHelper = new ProgressMapDataHelper();
            m_kMapDataHelper.Initialize();
            m_kTooltipCloseBackgroundObject.SetActive(false);
        }

        /// <summary>
        /// The new tooltip is already active when this runs. The old one is closed and returned to
        /// the pool before the field is replaced.
        /// </summary>
        private void SetTooltip(UITooltip tooltip)
        {
            CloseCurrentOpenedTooltip(); // only 1 tooltip can be managed at a time
            _tooltip = tooltip;
        }

        public void ShowTextTooltip(Vector2 vecInputPosition, string strTitleTextID, string strDescTextID)
        {
            UITextTooltip kUi = SPAPool.GetUI("ui", "MainScreen/MainLobby/Text_ToolTip", transform).GetComponent<UITextTooltip>();

            kUi.ShowTooltip(vecInputPosition, strTitleTextID, strDescTextID);

            kUi.gameObject.SetActive(true);

            SetTooltip(kUi);

            m_kTooltipCloseBackgroundObject.SetActive(true);
            FitTooltipInView(kUi.gameObject);
        }

        public void ShowZoneRewardTooltip(Vector2 vecInputPosition, EZoneFlagOrder eZoneOrder)
        {
            var kZoneRewardPercentageInfo = m_kMapDataHelper.GetNextZoneRewardPercentageInfo(eZoneOrder);
            // Nothing opens when there is no next reward info, or when the last cleared zone after
            // this one lies in a different area than the current zone.
            if (kZoneRewardPercentageInfo == null) return;

            var kCurrZoneInfo = m_kMapDataHelper.GetCurrZoneInfo();
            var kClearZoneAfterCurrZoneInfo = m_kMapDataHelper.GetLastClearZoneAfterZoneInfo((int)eZoneOrder);

            if (kCurrZoneInfo.AreaNo != kClearZoneAfterCurrZoneInfo.AreaNo) return;
            // Closes the previous tooltip before fetching from the pool, so the later SetTooltip
            // call finds nothing left to close.
            CloseCurrentOpenedTooltip();

            UIZoneRewardInfoTooltip kUi
                = SPAPool.GetUI("ui", "MainScreen/MainLobby/ZoneReward_Popup", transform).GetComponent<UIZoneRewardInfoTooltip>();

            kUi.ShowTooltip(vecInputPosition, m_kMapDataHelper.GetLastClearZoneAfterZoneInfo((int)eZoneOrder), kZoneRewardPercentageInfo);

            kUi.gameObject.SetActive(true);
            
            SetTooltip(kUi);

            m_kTooltipCloseBackgroundObject.SetActive(true);

            FitTooltipInView(kUi.gameObject);
        }

        public void ShowMissionQuestRewardTooltip(Vector2 vecInputPosition, string strPointRewardID)
        {
            UIMissionQuestRewardInfoTooltip kUi
                = SPAPool.GetUI("ui_pub", "MissionQuestReward_Tooltip", transform).GetComponent<UIMissionQuestRewardInfoTooltip>();

            kUi.ShowTooltip(vecInputPosition, strPointRewardID);

            kUi.gameObject.SetActive(true);

            SetTooltip(kUi);

            m_kTooltipCloseBackgroundObject.SetActive(true);

            FitTooltipInView(kUi.gameObject);
        }

        /// <summary>
        /// Unlike the Show methods, the caller gives the world position and pivot directly. The
        /// tooltip is still pushed back inside the view afterwards.
        /// </summary>
        public void OpenPassiveSkillTooltip(int unitEid, string passiveSkillID, Vector2 pivot, Vector3 position)
        {
            var tooltip = SPAPool.GetUI("ui_unitdetailinfo", "PassiveTooltip", transform)
                .GetComponent<UnitDetailInfoPassiveSkillTooltip>();

            tooltip.Init(unitEid, passiveSkillID);

            tooltip.gameObject.SetActive(true);

            var rectTransform = tooltip.GetComponent<RectTransform>();
            rectTransform.position = position;
            rectTransform.pivot = pivot;
            SetTooltip(tooltip);
            m_kTooltipCloseBackgroundObject.SetActive(true);

            FitTooltipInView(tooltip.gameObject);
        }

        public bool IsTooltipOpened()
        {
            return _tooltip != null;
        }
		
		public void OpenRoleTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            var tooltip = SPAPool.GetUI("ui_unitdetailinfo", "RoleTooltip", transform).GetComponent<RoleTooltip>();
            tooltip.Init(unitEid);
            tooltip.gameObject.SetActive(true);
            var rectTransform = tooltip.GetComponent<RectTransform>();
            rectTransform.position = position;
            rectTransform.pivot = pivot;
            SetTooltip(tooltip);
            m_kTooltipCloseBackgroundObject.SetActive(true);

            FitTooltipInView(tooltip.gameObject);
        }
        
        public void OpenRegionTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            var tooltip = SPAPool.GetUI("ui_unitdetailinfo", "RegionTooltip", transform).GetComponent<RegionTooltip>();
            tooltip.Init(unitEid);
            tooltip.gameObject.SetActive(true);
            var rectTransform = 
                tooltip.GetComponent<RectTransform>();
            rectTransform.position = position;
            rectTransform.pivot = pivot;
            SetTooltip(tooltip);
            m_kTooltipCloseBackgroundObject.SetActive(true);

            FitTooltipInView(tooltip.gameObject);
        }

        public void OpenSkillTooltip(int unitEid, Vector2 pivot, Vector3 position)
        {
            var tooltip = SPAPool.GetUI("ui_unitdetailinfo", "SkillTooltip", transform).GetComponent<SkillTooltip>();
            tooltip.Init(unitEid);
            tooltip.gameObject.SetActive(true);
            var rectTransform  =
                tooltip.GetComponent<RectTransform>();
            rectTransform.position = position;
            rectTransform.pivot = pivot;
            SetTooltip(tooltip);
            m_kTooltipCloseBackgroundObject.SetActive(true);

            FitTooltipInView(tooltip.gameObject);
        }

        /// <summary>
        /// Moves the tooltip by the smallest shift that brings its edges back inside
        /// m_kTooltipView. It compares world-space corners, where index 0 is bottom-left and index
        /// 2 is top-right.
        /// </summary>
        void FitTooltipInView(GameObject tooltip)
        {
            // Forces layout first so that size-fitted content has its final size before the
            // corners are read.
            Canvas.ForceUpdateCanvases();

            Vector3[] kViewWorldCorners
                = new Vector3[4];
            m_kTooltipView.GetComponent<RectTransform>().GetWorldCorners(kViewWorldCorners);

            Vector3 kWorldBottomLeft = kViewWorldCorners[0];
            Vector3 kWorldTopRight = kViewWorldCorners[2];

            Vector3[] kTooltipWorldSizeRect
                = new Vector3[4];

            tooltip.GetComponent<RectTransform>().GetWorldCorners(kTooltipWorldSizeRect);

            Vector3 kTooltipWorldBottomLeft = kTooltipWorldSizeRect[0];
            Vector3 kTooltipWorldTopRight = kTooltipWorldSizeRect[2];

            float fDiffLeftX = 0;

            // Example: a view spanning x 0 to 100 and a tooltip spanning -10 to 40 give a shift of
            // +10 here. The right-edge check below sees 100 - 40 = 60 and keeps +10. For a tooltip
            // wider than the view, the right-edge shift overrides the left one.
            fDiffLeftX = (kWorldBottomLeft.x - kTooltipWorldBottomLeft.x <= 0) ? 0 : (kWorldBottomLeft.x - kTooltipWorldBottomLeft.x);
            fDiffLeftX = (kWorldTopRight.x - kTooltipWorldTopRight.x < 0) ? (kWorldTopRight.x - kTooltipWorldTopRight.x) : fDiffLeftX;

            float fDiffLeftY = 0;

            fDiffLeftY = (kWorldBottomLeft.y - kTooltipWorldBottomLeft.y <= 0) ? 0 : (kWorldBottomLeft.y - kTooltipWorldBottomLeft.y);
            fDiffLeftY = (kWorldTopRight.y - kTooltipWorldTopRight.y < 0) ? (kWorldTopRight.y - kTooltipWorldTopRight.y) : fDiffLeftY;

            Vector3 vecTooltipPosition = tooltip.transform.position;

            // Z is set to 0 rather than kept from the old position.
            tooltip.transform.position = new Vector3((vecTooltipPosition.x + fDiffLeftX), (vecTooltipPosition.y + fDiffLeftY), 0);
        }

        /// <summary>
        /// Does nothing when no tooltip is open, so it can be called repeatedly. Otherwise it lets
        /// the tooltip clean up, hides the close background, returns the object to SPAPool through
        /// its ObjectFromSPA component and clears _tooltip.
        /// </summary>
        public void CloseCurrentOpenedTooltip() {
            if (_tooltip == null) return;
            _tooltip.CloseTooltip();
            m_kTooltipCloseBackgroundObject.SetActive(false);
            var objFromSPA = _tooltip.GetComponent<ObjectFromSPA>();
            SPAPool.Return(ref objFromSPA);
            _tooltip = null;
        }

        public void OnAndroidBackButton()
        {
            CloseCurrentOpenedTooltip();
        }

        /// <summary>
        /// Destroys the map helper created in Initialize, so Initialize must have run before this
        /// object is destroyed.
        /// </summary>
        void OnDestroy()
        {
            m_kMapDataHelper.Destroy();
            m_kMapDataHelper = null;

            m_kTooltipCloseBackgroundObject = null;
        }
    }
}
