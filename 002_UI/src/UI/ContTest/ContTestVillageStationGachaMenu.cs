using System;
using System.Linq;
using System.Collections.Generic;
using Entitas;
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using FF.World;
using GameData.JsonObject;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using Utilities;

namespace UI.ContTest
{
    public partial class ContTestVillageStationGachaMenu : MonoBehaviour,
        IWorldAnyVaultValueListener, IWorldInvenAnyItemCountListener,
        IWorldGachaAnyRegionOpenListener, IWorldGachaAnyPickupListener,
        IWorldContOpenAnyPlayCountListener
    {
        private GachaMenu _gachaMenu;
        private ContOpenInst _coInstRegionOpen;
        private ContOpenInst _coInstPickupLimit;

        public Text GachaMenuID;
        public Text OpenStatus;
        public Text TimeLeft;
        public AnimationButton OneRunButton;
        public Text OneRunCost;
        public AnimationButton TenRunButton;
        public Text TenRunCost;
        public AnimationButton PickupButton;

        private WorldEntity _worldAnyEventListenerE;

        /// <summary>
        /// True only when a region open exists and its content type is this menu; the time-left
        /// display depends on it.
        /// </summary>
        public bool IsMyRegionDefaultOpen
        {
            get
            {
                return
                    _coInstRegionOpen != null &&
                    _coInstRegionOpen.oContOpen.cmTypeID == _gachaMenu.id;
            }
        }

        
        private void OnEnable()
        {
            OneRunButton.OnClick.AddListener(OnOneRunButtonPressed);
            TenRunButton.OnClick.AddListener(OnTenRunButtonPressed);
            PickupButton.OnClick.AddListener(OnPickupButtonPressed);
        }

        private void OnDisable()
        {
            OneRunButton.OnClick.RemoveListener(OnOneRunButtonPressed);
            TenRunButton.OnClick.RemoveListener(OnTenRunButtonPressed);
            PickupButton.OnClick.RemoveListener(OnPickupButtonPressed);
        }

        
        private void Start()
        {
            // All five listeners hang on one entity, so destroying it in OnDestroy removes them
            // together.
            _worldAnyEventListenerE = Contexts.World.CreateEntity();
            _worldAnyEventListenerE.AddWorldAnyVaultValueListener(this);
            _worldAnyEventListenerE.AddWorldInvenAnyItemCountListener(this);
            _worldAnyEventListenerE.AddWorldGachaAnyRegionOpenListener(this);
            _worldAnyEventListenerE.AddWorldGachaAnyPickupListener(this);
            _worldAnyEventListenerE.AddWorldContOpenAnyPlayCountListener(this);
        }
        
        private void OnDestroy()
        {
            _worldAnyEventListenerE?.Destroy();
            _worldAnyEventListenerE = null;
        }

        private void Update()
        {
            UpdateTimeLeft();
        }


        /// <summary>
        /// A row binds to one menu only; a second call throws, because listeners and labels assume
        /// a fixed menu.
        /// </summary>
        protected void SetGachaMenu(GachaMenu dMenu)
        {
            if (_gachaMenu != null)
                throw new Exception($"reusing this GameObject({this}) for {dMenu.id} not supported.");

            _gachaMenu = dMenu;

            SetStaticInfos();
            UpdateOpenStatus();
            UpdateCosts();
            UpdateTimeLeft();
        }

        public void SetGachaMenu_NORMAL(GachaMenu dMenu)
        {
            SetGachaMenu(dMenu);

            PickupButton.gameObject.SetActive(false);
        }

        public void SetGachaMenu_REGION(GachaMenu dMenu, ContOpenInst coInst)
        {
            // The open instance must be stored before SetGachaMenu, because it reads it for status
            // and time left.
            _coInstRegionOpen = coInst;
            
            SetGachaMenu(dMenu);

            PickupButton.gameObject.SetActive(false);
        }

        public void SetGachaMenu_PICKUP(GachaMenu dMenu, ContOpenInst coInst)
        {
            // Same order rule: UpdateOpenStatus reads the pickup limit during SetGachaMenu.
            _coInstPickupLimit = coInst;
            
            SetGachaMenu(dMenu);

            PickupButton.gameObject.SetActive(true);
        }
        
        
        private void SetStaticInfos()
        {
            GachaMenuID.text = _gachaMenu.id;
        }

        private void UpdateOpenStatus()
        {
            if (_gachaMenu.TrainType.IsRegionTrain)
            {
                if (_coInstRegionOpen == null)
                {
                    OpenStatus.text = "ERROR: No Region Open";
                    return;
                }
                
                if (IsMyRegionDefaultOpen)
                {
                    OpenStatus.text = _coInstRegionOpen.openID;
                    return;
                }

                if (Contexts.World.IsGachaRegionMenuIDOpen(_coInstRegionOpen.openID, _gachaMenu.id))
                {
                    OpenStatus.text = "OPEN (paid)";
                    return;
                }
                
                // else..
                OpenStatus.text = "CLOSED (press to buy)";
            }
            else if (_gachaMenu.TrainType.IsPickupTrain)
            {
                // Assumes a pickup limit instance and its entity exist; either being null throws
                // here.
                WorldEntity coInstE = Contexts.World.GetCOInstEntity(_coInstPickupLimit.openID);
                int cntLimit = _coInstPickupLimit.oContOpen.cmPlayCnt;
                int cntUsed = coInstE.worldContOpenPlayCount.Value;
                // Remaining count never goes below zero, for example a limit of 3 with 5 used
                // shows 0/3.
                int cntRemained = Math.Max(0, cntLimit - cntUsed);

                string unitID = Contexts.World.GetPickupGachaUnitIDValid(_gachaMenu);
                if (string.IsNullOrEmpty(unitID))
                {
                    OpenStatus.text = $"Pickup: NONE. Count = {cntRemained}/{cntLimit}";
                }
                else
                {
                    OpenStatus.text = $"Pickup: {unitID}. Count = {cntRemained}/{cntLimit}";
                }
            }
            else
            {
                OpenStatus.text = "";
            }
        }

        private void UpdateCosts()
        {
            int oneRunNo = Contexts.World.GetCurrentCostNoForGacha(_gachaMenu.RunOne);
            ValuObj oneRunValu = _gachaMenu.RunOne.GetCostValu(oneRunNo);
            OneRunCost.text = oneRunValu.ToString();

            // Ten-run is optional in the data; a null run shows a placeholder instead of a cost.
            if (_gachaMenu.RunTen != null)
            {
                int tenRunNo = Contexts.World.GetCurrentCostNoForGacha(_gachaMenu.RunTen);
                ValuObj tenRunValu = _gachaMenu.RunTen.GetCostValu(tenRunNo);
                TenRunCost.text = tenRunValu.ToString();
            }
            else
            {
                TenRunCost.text = "[NONE]";
            }
        }

        private void UpdateTimeLeft()
        {
            // Only the default-open region menu has a countdown; every other menu shows an empty
            // label.
            if (!IsMyRegionDefaultOpen)
            {
                TimeLeft.text = "";
                return;
            }
            
            // else..
            double gameT = Contexts.Start.startGameTime.Value;
            double timeLeft = _coInstRegionOpen.edT - gameT;
            string str = TextFormatter.FormatTimeString(Math.Max(0, timeLeft));
            TimeLeft.text = str;
        }
        
        
        private void OnOneRunButtonPressed()
        {
            CallGachaAPI(_gachaMenu.RunOne);
        }
        
        private void OnTenRunButtonPressed()
        {
            GachaRun run = _gachaMenu.RunTen;
            if (run == null)
            {
                UIOpener.OpenToastMessage("10연속 가챠가 정의되지 않음.");
                return;
            }
            
            CallGachaAPI(run);
        }

        private void OnPickupButtonPressed()
        {
            // Does nothing when the menu has no epic units, which also keeps the random index
            // range non-empty.
            List<Unit> units = _gachaMenu.EpicUnitsInRunsCommon;
            if (units.Count == 0)
                return;
            
            int randIdx = Utils.RandIntIn(0, units.Count);
            CallPickupUnitAPI(units[randIdx].id_s);
        }
        

        /// <summary>
        /// Vault and inventory changes can alter which cost step applies, so costs are recomputed.
        /// </summary>
        public void OnWorldAnyVaultValue(WorldEntity entity, VaultCrn value)
        {
            UpdateCosts();
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            UpdateCosts();
        }

        public void OnWorldGachaAnyRegionOpen(WorldEntity entity, string openID, List<string> menuIDs, string lastSelMenuID)
        { 
            UpdateOpenStatus();
        }

        public void OnWorldGachaAnyPickup(WorldEntity entity, string unitID)
        {
            UpdateOpenStatus();
        }

        public void OnWorldContOpenAnyPlayCount(WorldEntity entity, int value)
        {
            UpdateOpenStatus();
        }
    }
}
