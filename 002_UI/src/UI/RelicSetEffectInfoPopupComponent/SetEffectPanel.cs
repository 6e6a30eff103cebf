/*
 * Fills a relic set panel with the set's localized name, coloured by grade, and one line per
 * passive effect. SetSetID checks the id against the RelicSet list and keeps it only when found.
 * Both update methods then read _setID and clear their texts when it is empty.
 */
using GameData.JsonObject;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.RelicSetEffectInfoPopupComponent
{
    public class SetEffectPanel : MonoBehaviour
    {
        public Text NameText;
        public System.Collections.Generic.List<Text> EffectDescTexts;
        protected string _setID = string.Empty;

        public void SetSetID(string setID)
        {
            RelicSet gdRelicSet = 
                Contexts.Meta.GD.GetList<RelicSet>()
                .Where(item => item.id.Equals(setID))
                .FirstOrDefault();
            // An unknown id is stored as empty, which makes both updates below blank the panel
            // instead of looking up a missing set.
            _setID = gdRelicSet == null ? string.Empty : setID;
            UpdateEffectDescTexts();
            UpdateNameText();
        }

        private void UpdateNameText()
        {
            if (string.IsNullOrEmpty(_setID))
            {
                NameText.text = string.Empty;
                return;
            }

            RelicSet gdRelicSet =
                Contexts.Meta.GD.GetList<RelicSet>()
                .Where(item => item.id.Equals(_setID)).FirstOrDefault();
            NameText.text = Contexts.Meta.TextService.Get(gdRelicSet.NameTextID);
            // The colour comes from the shared grade colour list, keyed by the set's GradeName.
            NameText.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(gdRelicSet.GradeName);
        }

        private void UpdateEffectDescTexts()
        {
            if (string.IsNullOrEmpty(_setID))
            {
                EffectDescTexts.ForEach((Text text) =>
                {
                    text.text = string.Empty;
                });
                return;
            }

            RelicSet gdRelicSet =
                Contexts.Meta.GD.GetList<RelicSet>()
                .Where(item => item.id.Equals(_setID)).FirstOrDefault();
            // Slots past the set's effect count are blanked: with 2 effect ids and 4 texts, texts
            // 0 and 1 get the full effect text and texts 2 and 3 are emptied.
            for (int i = 0; i < EffectDescTexts.Count; i++)
            {
                if (i < gdRelicSet.effectIDs.Count)
                {
                    GameData.JsonObject.PassiveEffect passiveEffect = Contexts.GameData.GameData.GetPE(gdRelicSet.effectIDs[i]);
                    EffectDescTexts[i].text = passiveEffect.GetEffectTextFull();
                }
                else
                {
                    EffectDescTexts[i].text = string.Empty;
                }
            }
        }
    }
}
