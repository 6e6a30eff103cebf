/*
 * Test window for the village embassy. It shows how many unit ids are in worldVaultUnitForERPs and
 * the points they add up to, plus one button per region with its level and progress. Start creates
 * a world entity that listens for changes to that list, so the point line refreshes whenever the
 * list changes, and OnDestroy removes the listener and destroys the entity. Clicking a region
 * button opens the region popup for that region id.
 */
using System;
using System.Collections.Generic;
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Region = GameEnums.Region;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    using Unit = GameData.JsonObject.Unit;
    public class ContTestVillageEmbassy : ContTestWindowBase, IWorldAnyVaultUnitForERPsListener
    {
        public Text UnitForERPInfo;
        public GameObject RegionRows;

        /// <summary>
        /// An entity that exists only to carry the any-listener. It is created in Start and cleared
        /// in OnDestroy.
        /// </summary>
        private WorldEntity _listenerE;

        protected override void Start()
        {
            base.Start();
            
            _listenerE = Contexts.World.CreateEntity();
            _listenerE.AddWorldAnyVaultUnitForERPsListener(this);
            
            UpdatePointInfo();
            UpdateRegionButtons();
            
            Contexts.GameData.Get<ConstValu>("EMBASSY_RESET_COST");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The null-conditional calls cover a destroy that comes before Start, when the entity
            // was never created.
            _listenerE?.RemoveWorldAnyVaultUnitForERPsListener(this);
            _listenerE?.Destroy();
            _listenerE = null;
        }

        /// <summary>
        /// For each unit id in the list, looks up the unit and adds the point of the
        /// EmbassyUnitRegionPoint row keyed by its rarity as an int. For example, three units whose
        /// rows give 1, 1 and 3 show "New: 3 units (5 points)". A repeated id counts each time.
        /// </summary>
        void UpdatePointInfo()
        {
            List<string> unitInfoList = Contexts.World.worldVaultUnitForERPs.Value;

            int hasPoint = 0;
            foreach (string unitID in unitInfoList)
            {
                Unit unit = Contexts.GameData.GetUnit(unitID);
                EmbassyUnitRegionPoint point = Contexts.GameData.Get<EmbassyUnitRegionPoint>((int) unit.rarity_s);
        
                hasPoint += point.point;
            }
            
            UnitForERPInfo.text = $"New: {unitInfoList.Count} units ({hasPoint} points)";
        }
        
        void UpdateRegionButtons()
        {
            // Existing rows are cleared before rebuilding so buttons are not duplicated. Unity
            // defers Destroy to the end of the frame, so the child iteration is not disturbed.
            foreach (var regRow in RegionRows.transform)
            {
                Transform transform = (Transform) regRow;
                Destroy(transform.gameObject);
            }

            // Looks up every Region value by its enum name before the group query below.
            foreach (object obj in Enum.GetValues(typeof(Region)))
            {
                Region r = (Region)obj;
                Contexts.World.GetEmbassyRegionEntity(r.ToString());
            }

            // Buttons are built from every entity that has an embassy region id, in the order the
            // group returns them.
            WorldEntity[] egEntities = Contexts.World.GetGroup(WorldMatcher.WorldEmbassyRegionRegionID).GetEntities();
            foreach (WorldEntity erE in egEntities)
            {
                string regionID = erE.worldEmbassyRegionRegionID.Value;
                int regLv = erE.worldEmbassyRegionGrowth.Level;
                int regPt = erE.worldEmbassyRegionGrowth.Point;

                GameObject regionButtonGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Village/EmbassyRegionButton").CreateInst(RegionRows.transform, false);

                ContTestButton regionButton = regionButtonGo.AddComponent<ContTestButton>();
                regionButton.Params.Strs["regionID"] = regionID;
                regionButton.OnClick.AddListener(OnRegionButtonPressed);

                Text buttonText = regionButtonGo.GetComponentInChildren<Text>();
                // Progress is shown against the next level's point requirement. For example, level
                // 2 with 40 points and a level-3 row needing 100 reads "Lv.2 (40/100)". If there
                // is no next-level row, the text shows MAX.
                int nextRegLevel = regLv + 1;
                EmbassyRegionLevel regLvEc = Contexts.GameData.GetEmbassyRegionLevel(regionID, nextRegLevel);
                if (regLvEc != null)
                {
                    buttonText.text = $"{regionID} Lv.{regLv} ({regPt}/{regLvEc.point})";
                }
                else
                {
                    buttonText.text = $"{regionID} Lv.{regLv} ({regPt}/MAX)";
                }
            }
        }
        
        void OnRegionButtonPressed(ContTestButtonParams prms)
        {
            UIOpener.OpenContTestUI("Village/EmbassyRegionPopup", go =>
            {
                ContTestVillageEmbassyRegionPopup componentUI = go.GetComponent<ContTestVillageEmbassyRegionPopup>();
                componentUI.SetRegion(prms.Strs["regionID"]);
            });    
        }
        
        /// <summary>
        /// Runs on any change to the vault list. Only the point line is refreshed, not the region
        /// buttons.
        /// </summary>
        public void OnWorldAnyVaultUnitForERPs(WorldEntity entity, List<string> value)
        {
            UpdatePointInfo();
        }
    }
}
