/*
 * Single-choice unit picker. Init fills the grid with entity ids and a click stores the chosen id
 * and marks it selected. OK then raises UnitSelectedEvent so the opener can read SelectedUnitEid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using FF;
using UI.ButtonComponents;
using UI.IconGrids;
using UnityEngine;
using UnityEngine.Events;

namespace UI.EmbassyComponent
{
    public class SelectUnitPopup : T2MenuUI
    {
        public UnitIconGrid UnitIconGrid;
        public DarkableButton OKButton;
        public GameObject EmptyAlarmPanel;
        
        public UnityEvent UnitSelectedEvent;

        /// <summary>
        /// -1 means nothing is chosen yet. Until a click sets it, OK stays disabled and shows a
        /// toast.
        /// </summary>
        public int SelectedUnitEid { get; protected set; } = -1;

        public void Init(List<int> unitEids)
        {
            UnitIconGrid.Init(unitEids);
            
            UnitIconGrid.IconClickEvent.AddListener(OnClickIcon);
            
            UpdateOKButton();
            UpdateEmptyAlarmPanel();
        }

        public void OnClickIcon(int index)
        {
            // The grid index maps to an entity id through the grid's own order, so the choice
            // follows the sorted list given to Init.
            SelectedUnitEid = UnitIconGrid.GetUnitEids().ElementAt(index);
            
            UnitIconGrid.SetSelectedUnitEids(new List<int>() { SelectedUnitEid });
            UpdateOKButton();
        }
        
        public void OnClickOKButton()
        {
            if (SelectedUnitEid < 0)
            {
                UIOpener.OpenToastMessage("POPUP_EMBASSY_REGION_LEVELSLOT_NOTSELECT");
                return;
            }
                
            UnitSelectedEvent.Invoke();
        }

        private void UpdateOKButton()
        {
            OKButton.SetButtonState(SelectedUnitEid < 0 ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled : global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
        }

        private void UpdateEmptyAlarmPanel()
        {
            EmptyAlarmPanel.SetActive((UnitIconGrid.GetUnitEids().Count() <= 0));
        }
        
        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The bool cast uses Unity's object check, so a grid that is already destroyed is
            // skipped.
            if((bool) UnitIconGrid)
            {
                UnitIconGrid.CleanUp();
            }
        }
    }
}
