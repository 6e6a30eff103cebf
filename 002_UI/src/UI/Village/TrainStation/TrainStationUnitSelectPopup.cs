/*
 * Popup for choosing the gacha pickup unit. It shows the current pickup unit's icon, the remaining
 * pickup count, and a grid of candidate units that can be filtered by region. Initialize must run
 * first: it stores the candidates, expiry time and select callback, and subscribes to the region
 * filter. Each frame, Update checks the expiry and closes the popup with a toast once the time has
 * passed. Filtering rebuilds the grid from the full candidate list and keeps the unit that was
 * selected.
 */
using System;
using FF;
using FF.Types.Valu;
using FENVOLIA.Backend;
using System.Collections.Generic;
using GameData.JsonObject;
using System.Linq;
using UI.Icons;
using UI.ButtonComponents;
using UI.IconGrids;
using Utilities;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
    using Unit = GameData.JsonObject.Unit;
    public class TrainStationUnitSelectPopup : T2MenuUI
    {
        [SerializeField] private Transform          m_kMainIconBase;
        [SerializeField] private Text               m_kRemainPickupCountText;
        [SerializeField] private DarkableButton     m_kSelectButton;
        [SerializeField] private GachaPickupUnitGrid    m_kIconGrid;
        [SerializeField] private RegionFilterPanel  m_kRegionFilterPanel;

                         /// <summary>
                         /// Both counts stay -1 until Initialize supplies them.
                         /// </summary>
                         private int                m_nCurPickupCount = -1;
                         private int                m_nMaxPickupCount = -1;

                         private Icon               m_kMainIcon;
        
                         private List<Unit>         m_listUnitDatas;
                         private Action<string>     m_funcOnClickSelect;

                         private bool               m_bIsUpdateRemainTime;
                         /// <summary>
                         /// Compared against Contexts.Start.startGameTime every frame while
                         /// m_bIsUpdateRemainTime is true.
                         /// </summary>
                         private double             m_dExpireTime;
        public void Initialize(List<Unit>  listUnitDatas,
                               double dExpireTime,
                               int nCurPickupCount,
                               int nMaxPickupCount,
                               Action<string> funcOnClickUnitSelect)
        {
            this.m_listUnitDatas = listUnitDatas;
            this.m_nCurPickupCount = nCurPickupCount;
            this.m_nMaxPickupCount = nMaxPickupCount;
            this.m_funcOnClickSelect = funcOnClickUnitSelect;
            this.m_dExpireTime = dExpireTime;
            this.m_bIsUpdateRemainTime = true;

            this.m_kRegionFilterPanel.RegionChangedEvent.AddListener(this.OnClickRegionFilter);

            this.SetMainIcon();
            this.SetRemainPickupCountText();
            this.SetUnitList();
        }

        private void SetMainIcon()
        {
            // Returns any earlier icon to the pool so re-running does not stack icons.
            if (m_kMainIcon != null)
            {
                GameObjectPool<string, Icon>.Return(this.m_kMainIcon);
                this.m_kMainIcon = null;
            }

            string strUnitID = Contexts.World.worldGachaPickup.UnitID;

            // With no current pickup unit, the main icon slot stays empty.
            if (string.IsNullOrEmpty(strUnitID))
                return;

            var valuObj = ValuObj.CreateValuUNT(strUnitID);
            m_kMainIcon = IconPool.Instance.Get(valuObj, m_kMainIconBase);
                                          
            m_kMainIcon.gameObject.SetActive(true);
            // The main icon is display-only, so its touch panel is switched off.
            m_kMainIcon.TouchPanel.SetActive(false);
        }

        private void SetRemainPickupCountText()
        {
            // The localized text's placeholders receive the current count first, then the maximum.
            var strRemainPickupCountText = string.Format(Contexts.Meta.TextService.Get("GACHA_PICK_UP_COUNT"), this.m_nCurPickupCount, this.m_nMaxPickupCount);
            this.m_kRemainPickupCountText.text = strRemainPickupCountText;
        }

        private void SetUnitList()
        {
            ValuObj valuObj = null;
            var listValuUnits = new List<ValuObj>(this.m_listUnitDatas.Count);

            var currentPickupUnitId = Contexts.World.worldGachaPickup.UnitID;

            for (int i = 0, iMax = this.m_listUnitDatas.Count; i < iMax; ++i)
            {
                valuObj = ValuObj.CreateValuUNT(this.m_listUnitDatas[i].id_s);
                listValuUnits.Add(valuObj);
            }

            // The current pickup unit id is passed as the grid's initial selection.
            m_kIconGrid.Init(listValuUnits, currentPickupUnitId);
            m_kIconGrid.IconClickEvent.AddListener(this.OnClickUnitIcon);
        }

        private void OnClickUnitIcon(int nIconIndex)
        {
        }

        private void Update()
        {
            if(this.m_bIsUpdateRemainTime == false)
            {
                return;
            }

            this.UpdateRemainTimeText();
        }

        private void UpdateRemainTimeText()
        {
            // For example, an expiry of 500 closes the popup once the time reaches 500. The flag
            // is cleared first so the toast and Close run only once.
            if(this.m_dExpireTime - Contexts.Start.startGameTime.Value <= 0)
            {
                m_bIsUpdateRemainTime = false;
                UIOpener.OpenToastMessage("TOASTMSG_INFO_UPDATE_TIME");
                this.Close();
            }
        }

        public void OnClickRegionFilter(GameEnums.Region eRegion)
        {
            List<Unit> listFilterUnitData = null;
            ValuObj kValueObj = null;
            List<ValuObj> listResValuObj = new List<ValuObj>();

            // Read before CleanUp, because clearing the grid would lose the selection.
            string strSelectedUnitID = this.m_kIconGrid.SelectedUnitID;
            this.m_kIconGrid.CleanUp();

            if(eRegion == GameEnums.Region.ALL)
            {
                listFilterUnitData = this.m_listUnitDatas;
            }
            else
            {
                // Keeps units whose Region equals the chosen one; a region with no units gives an
                // empty grid.
                listFilterUnitData = (from kUnitData in this.m_listUnitDatas
                                      where kUnitData.Region == eRegion
                                      select kUnitData).ToList();
            }
            

            for (int i = 0; i < listFilterUnitData.Count; i++)
            {
                kValueObj = ValuObj.CreateValuUNT(listFilterUnitData[i].id_s);
                listResValuObj.Add(kValueObj);
            }

            // Rebuilds the grid with the saved selection; the click listener added in SetUnitList
            // is not added again.
            this.m_kIconGrid.Init(listResValuObj, strSelectedUnitID);
        }

        public void OnClickCloseButton()
        {
            this.Close();
        }

        public override void OnAndroidBackButton()
        {
            this.OnClickCloseButton();
        }

        /// <summary>
        /// Returns the main icon to its pool and removes the filter and select-button listeners
        /// before dropping references. The grid is cleaned up only if it still exists.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (this.m_kMainIcon != null)
            {
                GameObjectPool<string, Icon>.Return(this.m_kMainIcon);
                this.m_kMainIcon = null;
            }

            this.m_kRegionFilterPanel.RegionChangedEvent.RemoveAllListeners();
            this.m_kRegionFilterPanel = null;

            this.m_kSelectButton.onClick.RemoveAllListeners();
            this.m_kSelectButton = null;

            this.m_kMainIconBase = null;
            this.m_kRemainPickupCountText = null;

            if(m_kIconGrid)
            {
                m_kIconGrid.CleanUp();
            }
        }
    }
}
