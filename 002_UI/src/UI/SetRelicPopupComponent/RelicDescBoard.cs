/*
 * Fills a relic description panel from a relic id. SetRelic stores the id and runs four updates:
 * the name and its grade colour, the choice between the mounted-relic panel and the empty-slot
 * panel, and one effect text per text slot. A null or empty id clears the name and effect texts
 * and shows only the empty-slot panel. SetRelicPart sets a separate label for the slot's part and
 * does not depend on the relic.
 */
using System.Collections.Generic;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.SetRelicPopupComponent
{
    public class RelicDescBoard : MonoBehaviour
    {
        public Text RelicNameText;
        public List<Text> EffectDescTexts;
        
        public GameObject MountedRelicDescPanel;
        public GameObject EmptySlotDescPanel;
        public Text RelicPartText;
        
        protected string _relicID;


        public void SetRelicPart(GameEnums.RelicPart part)
        {
            // Only RA, RB and RC set a label; any other part leaves the text unchanged.
            switch (part)
            {
                case GameEnums.RelicPart.RA:
                    RelicPartText.text = Contexts.Meta.TextService.Get("ITEM_MUSIC_PART_FIRST");
                    break;
                case GameEnums.RelicPart.RB:
                    RelicPartText.text = Contexts.Meta.TextService.Get("ITEM_MUSIC_PART_MIDDLE");
                    break;
                case GameEnums.RelicPart.RC:
                    RelicPartText.text = Contexts.Meta.TextService.Get("ITEM_MUSIC_PART_LAST");
                    break;
            }
        }


        public void SetRelic(string relicID)
        {
            _relicID = relicID;
            UpdateNameText();
            UpdateMountedRelicDescPanel();
            UpdateEmptySlotDescPanel();
            UpdateEffectTexts();
        }


        public void UpdateNameText()
        {
            if (string.IsNullOrEmpty(_relicID))
            {
                RelicNameText.text = string.Empty;
                return;
            }
            
            var relicGD = Contexts.GameData.Get<Relic>(_relicID);
            RelicNameText.text = Contexts.Meta.TextService.Get(relicGD.NameTextID);
            // The name colour is taken from the relic's grade.
            RelicNameText.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(relicGD.GradeName);
        }


        /// <summary>
        /// This panel and the empty-slot panel test the same id in opposite ways, so exactly one of
        /// them is active after SetRelic.
        /// </summary>
        public void UpdateMountedRelicDescPanel()
        {
            MountedRelicDescPanel.SetActive(!string.IsNullOrEmpty(_relicID));
        }


        public void UpdateEmptySlotDescPanel()
        {
            EmptySlotDescPanel.SetActive(string.IsNullOrEmpty(_relicID));
        }
        
        
        /// <summary>
        /// Extra text slots are blanked, and effects beyond the number of text slots are not shown.
        /// Example: with four texts and two effects, texts 0 and 1 get effect descriptions and
        /// texts 2 and 3 are cleared.
        /// </summary>
        public void UpdateEffectTexts()
        {
            if (string.IsNullOrEmpty(_relicID))
            {
                EffectDescTexts.ForEach(text => text.text = string.Empty);
                return;
            }
            
            var relicGD = Contexts.GameData.Get<Relic>(_relicID);

            for (int ii = 0; ii < EffectDescTexts.Count; ii++)
            {
                if (ii < relicGD.relicEffIDs_s.Count)
                {
                    var pe = Contexts.GameData.GameData.GetPE(relicGD.relicEffIDs_s[ii]);
                    EffectDescTexts[ii].text = pe.GetEffectTextFull();
                }
                else
                {
                    EffectDescTexts[ii].text = string.Empty;
                }
            }
        }
    }
}
