/*
 * Popup for one market set. SetMarketSet stores the id, shows the name and a placeholder refresh
 * cost, and builds the product rows. UpdatePrdList reconciles _mpRows, keyed by product guid, with
 * the ordered product entities: it creates rows for new guids and destroys rows whose guid is no
 * longer listed. Update refreshes the time-left label every frame. The refresh button handler is
 * attached only while the popup is enabled.
 */
using System;
using FF;
using FF.GameOpera.JsonObject;
using FF.Res;
using FF.World;
using GameData.JsonObject;
using FENVOLIA.Backend;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using UnityEngine.Assertions;
using FENVOLIA.Helper;
using Utilities;

namespace UI.ContTest
{
    public partial class ContTestVillageMarketSetPopup : ContTestWindowBase
    {
        private string _msID;
        public Text MarketSetName;
        public GameObject MarketPrdRows;
        public Text TimeLeftText;
        public Text RefreshCostText;
        public AnimationButton RefreshButton;

        /// <summary>
        /// Maps each product guid to the row object created for it here.
        /// </summary>
        public Dictionary<string, GameObject> _mpRows = new Dictionary<string, GameObject>();



        protected void OnEnable()
        {
            RefreshButton.OnClick.AddListener(OnMarketRefreshButtonPressed);
        }

        protected void OnDisable()
        {
            RefreshButton.OnClick.RemoveListener(OnMarketRefreshButtonPressed);
        }

        /// <summary>
        /// Runs every frame, so the countdown advances without any event.
        /// </summary>
        protected void Update()
        {
            RefreshTimeLeft();
        }




        public void SetMarketSet(string msID)
        {
            _msID = msID;
            MarketSetName.text = msID;

            MarketSet dMarketSet = Contexts.GameData.Get<MarketSet>(msID);
            RefreshCostText.text = "TODO";

            UpdatePrdList();
        }

        private void RefreshTimeLeft()
        {
            // Unity's object bool check, which is also false for a destroyed label.
            if (!TimeLeftText)
                return;

            WorldEntity msE = Contexts.World.GetMarketSetEntity(_msID);
            if (msE == null)
                return;
            
            string currOpenID = msE.worldMarketSetOpenID.Value;
            // There are three label states. With no current open instance the label shows EXPIRED.
            // If the entity's stored open id differs from the current instance's id, it shows FREE
            // NOW. Otherwise it counts down to the instance end.
            ContOpenInst coInst = Contexts.World.GetMarketSetCOInstNow(_msID);
            if (coInst == null)
            {
                TimeLeftText.text = "EXPIRED";
                return;
            }

            string nextOpenID = coInst.openID;
            if (currOpenID != nextOpenID)
            {
                TimeLeftText.text = "FREE NOW";
                return;
            }

            // else..
            double gameT = Contexts.Start.startGameTime.Value;
            // With edT 1000 and game time 940, 60 is formatted. Past the end the value is clamped
            // to 0.
            string timeStr = TextFormatter.FormatTimeString(Math.Max(0, coInst.edT - gameT));
            TimeLeftText.text = timeStr;
        }

        private void UpdatePrdList()
        {
            List<WorldEntity> prdEs = Contexts.World.GetMarketPrdsOrdered(_msID);

            // Every existing row starts marked for removal, and each guid still in the current
            // list is unmarked.
            var mpGuidsToRemove = new HashSet<string>(_mpRows.Keys);
            foreach (WorldEntity mpE in prdEs)
            {
                string mpGuid = mpE.worldMarketPrdGuid.Value;

                mpGuidsToRemove.Remove(mpGuid);
                // Rows that already exist are kept as they are, not rebuilt.
                if (!_mpRows.ContainsKey(mpGuid))
                {
                    GameObject o = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Village/MarketPrd")
                        .CreateInst(MarketPrdRows.transform, false);
                    var prdRow = o.GetComponent<ContTestVillageMarketPrd>();
                    prdRow.SetMarketPrd(mpGuid);

                    _mpRows[mpGuid] = o;
                }
            }

            // Iterates the separate set, so removing entries from _mpRows does not change the
            // collection being enumerated.
            foreach (string mpGuid in mpGuidsToRemove)
            {
                GameObject.Destroy(_mpRows[mpGuid]);
                _mpRows.Remove(mpGuid);
            }
        }

        private void ClearPrdList()
        {
            // Destroys every row and then empties the map, so the next UpdatePrdList rebuilds
            // everything.
            foreach (KeyValuePair<string, GameObject> pair in _mpRows)
                GameObject.Destroy(pair.Value);

            _mpRows.Clear();
        }
    }
}
