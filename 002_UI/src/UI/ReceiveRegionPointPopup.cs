/*
 * Shows the units waiting to be converted into region points together with the points each one
 * will give. It also applies the server's region updates once they arrive. Init fills the icon
 * grid and computes one region-and-point pair per unit. It then arranges for closing the popup,
 * whether by button or back key, to run ReceiveRegionPoint. OnUpdateRegionPoints applies a
 * successful response to the world and raises RegionPointReceivedEvent. It hides the loading UI in
 * every case.
 */
using System.Collections.Generic;
using System;
using FF.Types.Valu;
using FF;
using FENVOLIA.Backend;
using Sirenix.Utilities;
using UI.IconGrids;
using UnityEngine;

namespace UI
{
    public partial class ReceiveRegionPointPopup : T2MenuUI
    {
        public ValuIconGridWithRegionPoint ValuIconGrid;

        public event EventHandler RegionPointReceivedEvent;

        public void Init(List<string> unitIDs)
        {
            var valuObjs = new List<ValuObj>();
            unitIDs.ForEach(item => valuObjs.Add(ValuObj.CreateValuUNT(item)));
            ValuIconGrid.Init(valuObjs);

            // One pair per unit, in unit order; two units of the same region give two separate
            // pairs rather than one sum.
            List<(GameEnums.Region, int)> regionPointsList = new List<(GameEnums.Region, int)>();

            foreach (var valuObj in valuObjs)
            {
                var unit = Contexts.GameData.GetUnit(valuObj.UNT.unitID);
                // The point value depends only on the unit's rarity, which is used as the key for
                // the point table.
                var regionPointJson = Contexts.GameData.Get<GameData.JsonObject.EmbassyUnitRegionPoint>((int)unit.rarity_s);
                regionPointsList.Add((unit.Region, regionPointJson.point));
            }
            
            ValuIconGrid.SetRegionPoints(regionPointsList);

            // Subscribers from earlier Init calls are dropped. The empty handler gives the event
            // something to call, so the invocation after a successful update has a target even
            // with no outside listener.
            RegionPointReceivedEvent = null;

            RegionPointReceivedEvent += (sender, args) => { };

            // Both the receive button and the back key reach this handler through Close.
            CloseEvent += (sender, args) =>
            {
                ReceiveRegionPoint();
            };
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
        

        public void OnClickReceiveButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if(ValuIconGrid)
                ValuIconGrid.CleanUp();
        }

        private void OnUpdateRegionPoints(L3FuncRes l3FuncRes)
        {
            // The event is raised only on success, and the loading UI is closed whether or not the
            // call succeeded.
            var res = FuncHelper.FuncResFromL3Res<FF.Res.EmbassyUpdateRegionPoints>(l3FuncRes);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                foreach (var regionGrowth in res.regionsUpdated)
                {
                    // Each updated region entity gets its new growth point and level.
                    Contexts.World.GetEmbassyRegionEntity(regionGrowth.regionID)
                        .ReplaceWorldEmbassyRegionGrowth(regionGrowth.point, regionGrowth.level);
                }
                // Every unit waiting has been taken into points: the vault's list is empty now, and
                // its listeners (the embassy badge, the content test's summary) hear it.
                Contexts.World.ReplaceWorldVaultUnitForERPs(new List<string>());

                RegionPointReceivedEvent(this, EventArgs.Empty);
            }

            FF.UIOpener.CloseLoadingUI("embassy/updateRegionPoints");
        }
    }
}
