/*
 * Runs a hall screen with five tabs that share one subtitle text. Each tab toggle's handler
 * ignores deselection and calls a Select method, which writes a localized subtitle and activates
 * that tab's panel while hiding the other four. Three tabs need a world unlock key, and while the
 * key is locked they show an unlock-required toast instead of switching. Leaving the hall, by
 * button or by Android back, defers a badge and turns off an alert before the menu closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Meta;
using FF;
using FF.Commands;
using UI.ButtonComponents;

namespace UI
{
    public class Hall : T1MenuUI
    {
        public Text SubTitleText;
        public GameObject AscensionTabPanel;
        public GameObject ConvertTypeTabPanel;
        public GameObject ResetTabPanel;
        public GameObject DecompositionTabPanel;
        public GameObject SoulExtractionTabPanel;
        
        public BaseToggle AscensionTabToggle;
        public BaseToggle ConvertTypeTabToggle;
        public BaseToggle ResetTabToggle;
        public BaseToggle DecompositionTabToggle;
        public BaseToggle SoulExtractionTabToggle;

        protected override void Start()
        {
            AscensionTabToggle.SetToggleState(BaseAnimationToggleComponents.ToggleState.Selected, true);
            // Both commands are built against this hall and added to the inherited command table
            // by name before base.Start runs, so they are already registered when the base start
            // logic executes.
            _executableCommands["ascend"] = new SelectTabInHallCommand(this, "ascend");
            _executableCommands["reset"] = new SelectTabInHallCommand(this, "reset");
            base.Start();
        }
        
        public void OnAscensionTabToggleStateChanged(BaseAnimationToggleComponents.ToggleState state)
        {
            // Deselection is ignored, so when one toggle replaces another only the newly selected
            // toggle's handler switches panels.
            if (state == BaseAnimationToggleComponents.ToggleState.Unselected)
            {
                return;
            }
            SelectAscensionTab();
        }
        /// <summary>
        /// Exactly one panel ends up active. Every Select method repeats the same five SetActive
        /// calls with a different one set to true, so adding a tab means adding a line to each of
        /// them.
        /// </summary>
        public void SelectAscensionTab()
        {
            SubTitleText.text = Contexts.Meta.TextService.Get("Ascension_Name_Combination");
            AscensionTabPanel.SetActive(true);
            ConvertTypeTabPanel.SetActive(false);
            ResetTabPanel.SetActive(false);
            DecompositionTabPanel.SetActive(false);
            SoulExtractionTabPanel.SetActive(false);
        }
        
        public void OnConvertTypeTabToggleStateChanged(BaseAnimationToggleComponents.ToggleState state)
        {
            if (state == BaseAnimationToggleComponents.ToggleState.Unselected)
            {
                return;
            }
            SelectConvertTab();
        }
        public void SelectConvertTab()
        {
            string types = "hall_type_convert";
            // When the key is locked, the subtitle and panels stay as they were and only the toast
            // opens, naming the same key.
            if (Contexts.World.IsUnlocked(types))
            {
                SubTitleText.text = Contexts.Meta.TextService.Get("HALL_NAME_TYPE_CONVERT");
                AscensionTabPanel.SetActive(false);
                ConvertTypeTabPanel.SetActive(true);
                ResetTabPanel.SetActive(false);
                DecompositionTabPanel.SetActive(false);
                SoulExtractionTabPanel.SetActive(false);
            }
            else
            {
                UIOpener.OpenRequireUnlockToastMessage(types);
            }
        }
        
        public void OnResetTabToggleStateChanged(BaseAnimationToggleComponents.ToggleState state)
        {
            if (state == BaseAnimationToggleComponents.ToggleState.Unselected)
            {
                return;
            }
            SelectResetTab();
        }
        public void SelectResetTab()
        {
            SubTitleText.text = Contexts.Meta.TextService.Get("Ascension_Name_Reset");
            AscensionTabPanel.SetActive(false);
            ConvertTypeTabPanel.SetActive(false);
            ResetTabPanel.SetActive(true);
            DecompositionTabPanel.SetActive(false);
            SoulExtractionTabPanel.SetActive(false);
        }
        
        public void OnDecompositionTabToggleStateChanged(BaseAnimationToggleComponents.ToggleState state)
        {
            if (state == BaseAnimationToggleComponents.ToggleState.Unselected)
            {
                return;
            }
            SelectDecompositionTab();
        }

        /// <summary>
        /// This method is private, unlike its siblings, so it is reached only through its toggle
        /// handler.
        /// </summary>
        void SelectDecompositionTab()
        {
            string disassem = "hall_unit_disassem";
            if (Contexts.World.IsUnlocked(disassem))
            {
                SubTitleText.text = Contexts.Meta.TextService.Get("ASCENSION_DISASSEMBLE_TITLE");
                AscensionTabPanel.SetActive(false);
                ConvertTypeTabPanel.SetActive(false);
                ResetTabPanel.SetActive(false);
                DecompositionTabPanel.SetActive(true);
                SoulExtractionTabPanel.SetActive(false);
            }
            else
            {
                UIOpener.OpenRequireUnlockToastMessage(disassem);
            }
        }
        
        public void OnSoulExtractionTabToggleStateChanged(BaseAnimationToggleComponents.ToggleState state)
        {
            if (state == BaseAnimationToggleComponents.ToggleState.Unselected)
            {
                return;
            }
            SelectSoulExtractionTab();
        }

        public void SelectSoulExtractionTab()
        {
            string disassemLegend = "hall_legend_unit_disassem";
            if (Contexts.World.IsUnlocked(disassemLegend))
            {
                SubTitleText.text = Contexts.Meta.TextService.Get("ASCENSION_LEGEND_DISASSEMBLE_TITLE");
                AscensionTabPanel.SetActive(false);
                ConvertTypeTabPanel.SetActive(false);
                ResetTabPanel.SetActive(false);
                DecompositionTabPanel.SetActive(false);
                SoulExtractionTabPanel.SetActive(true);
            }
            else
            {
                UIOpener.OpenRequireUnlockToastMessage(disassemLegend);
            }
        }
        
        public override void OnAndroidBackButton()
        {
            // Back goes through CloseHall, so the badge and alert updates also happen here.
            CloseHall();
        }

        public void CloseHall()
        {
            // These world updates run before Close on every path out of the hall.
            Contexts.World.DeferContBadge("c#unit#list#ascend_avail#not_fix");
            Contexts.World.TurnOffAlert("a#village#hall#legend_unit_disassem");
            Close();
        }
    }
}
