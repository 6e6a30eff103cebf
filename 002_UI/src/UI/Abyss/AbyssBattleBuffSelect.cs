/*
 * Handles the menu where the player picks one abyss battle buff out of the three specialties
 * "TNK", "FLEX" and "SPT" and sends the choice to the server. Each toggle handler stores a
 * specialty string, and SetSelectedBuffType then refreshes the select button, the effect
 * description and the alarm panel from that one field. The description and the request both use
 * the next level, which is the world's current level for that specialty plus one, together with
 * the abyss number. Init must run before any lookup because it sets the abyss number; Start calls
 * it with the world's current abyss. A successful server response updates world state and then
 * raises BuffSelectedEvent.
 */
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Abyss
{
    public class AbyssBattleBuffSelect : T2MenuUI
    {
        /// <summary>
        /// Used to match AbyssBuff rows and sent with the request; only Init assigns it.
        /// </summary>
        private int _abyssNumber;

        public GameObject SelectAlarmTextPanel;
        public GameObject EffectDescTextPanel;
        public Text EffectDescText;
        public ButtonComponents.DarkableButton SelectButton;

        /// <summary>
        /// Parallel to BuffLevelTexts: entry i of each list belongs together, and BuffLevelTexts
        /// needs at least BuffTypes.Count entries.
        /// </summary>
        public List<string> BuffTypes;
        public List<Text> BuffLevelTexts;

        public UnityEngine.Events.UnityEvent BuffSelectedEvent;

        /// <summary>
        /// Empty means nothing is chosen, which disables the button, hides the description and
        /// shows the alarm.
        /// </summary>
        private string _selectedBuffType = string.Empty;

        protected override void Start()
        {
            base.Start();

            Init(Contexts.World.worldInfiDgnAbyss.Number);
        }

        public void Init(int abyssNumber)
        {
            _abyssNumber = abyssNumber;

            // Re-applies the current choice so all three panels follow the new abyss number; on
            // the first call the choice is empty.
            SetSelectedBuffType(_selectedBuffType);
            UpdateBuffLevelTexts();
        }

        public override void OnAndroidBackButton()
        {

        }

        public void OnTnkBuffToggleStateChanged(BaseAnimationToggleComponents.ToggleState value)
        {
            // NO_ON is ignored, so switching a toggle off keeps the previous choice rather than
            // clearing it.
            if (value == BaseAnimationToggleComponents.ToggleState.NO_ON)
            {
                return;
            }

            SetSelectedBuffType("TNK");
        }

        public void OnFlexBuffToggleStateChanged(BaseAnimationToggleComponents.ToggleState value)
        {
            if (value == BaseAnimationToggleComponents.ToggleState.NO_ON)
            {
                return;
            }

            SetSelectedBuffType("FLEX");
        }

        public void OnSptBuffToggleStateChanged(BaseAnimationToggleComponents.ToggleState value)
        {
            if (value == BaseAnimationToggleComponents.ToggleState.NO_ON)
            {
                return;
            }

            SetSelectedBuffType("SPT");
        }

        private void SetSelectedBuffType(string buffType)
        {
            // Assigned first because all three updates below read this field.
            _selectedBuffType = buffType;

            UpdateSelectButton();
            UpdateEffectDescTextPanel();
            UpdateSelectAlarmTextPanel();
        }

        private void UpdateSelectButton()
        {
            SelectButton.SetButtonState(string.IsNullOrEmpty(_selectedBuffType) ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Disable :
                global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
        }

        private void UpdateEffectDescTextPanel()
        {
            if (string.IsNullOrEmpty(_selectedBuffType))
            {
                EffectDescTextPanel.SetActive(false);
                return;
            }

            EffectDescTextPanel.SetActive(true);

            // For example, if the specialty is at level 2, the row with buffLevel 3 is shown.
            int nextBuffLevel = Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(_selectedBuffType) + 1;

            var gdAbyssBuff = Contexts.GameData.GetList<AbyssBuff>().Where(item => item.abyssNo.Equals(_abyssNumber) &&
                item.specialty.Equals(_selectedBuffType) && item.buffLevel.Equals(nextBuffLevel)).FirstOrDefault();

            string effectDesc = string.Empty;

            for (int i = 0; i < gdAbyssBuff.Effects.Count; i++)
            {
                var effect = gdAbyssBuff.Effects[i];
                effectDesc += effect.GetEffectTextFull();

                // Effects are joined with a newline between them and none at the end, so two
                // effects give "A\nB".
                if (i < gdAbyssBuff.Effects.Count - 1)
                {
                    effectDesc += "\n";
                }
            }

            EffectDescText.text = effectDesc;
        }

        private void UpdateSelectAlarmTextPanel()
        {
            SelectAlarmTextPanel.SetActive(string.IsNullOrEmpty(_selectedBuffType));
        }

        private void UpdateBuffLevelTexts()
        {
            for (int i = 0; i < BuffTypes.Count; i++)
            {
                // Each label shows the next level (current + 1) through the "LEVEL" text key.
                BuffLevelTexts[i].text = Contexts.Meta.TextService.Get("LEVEL", Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(BuffTypes[i]) + 1);
            }
        }

        /// <summary>The select button: "infidgn/selectBuff" for the chosen type's next level (nothing while none is chosen).</summary>
        public void OnClickSelectButton()
        {
            if (string.IsNullOrEmpty(_selectedBuffType))
            {
                return;
            }

            FF.UIOpener.OpenLoadingUI("infidgn/selectBuff");
            // The level is computed again from world state at click time, using the same +1 rule
            // as the description.
            var param = new FF.Param.InfiDgnSelectBuff { abyssNo = _abyssNumber, buffSpe = _selectedBuffType,
                nextBuffLv = Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(_selectedBuffType) + 1 };
            Contexts.Start.Server.CallSeqNoAPI("infidgn/selectBuff", param, HandleSelectBuffResp);
        }

        private void HandleSelectBuffResp(FENVOLIA.Backend.L3FuncRes l3FuncRes)
        {
            // Closed before the result is checked, so the loading UI also closes on failure.
            FF.UIOpener.CloseLoadingUI("infidgn/selectBuff");

            var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.InfiDgnSelectBuff>(l3FuncRes);
            if (res.IsOK)
            {
                // On failure nothing else happens; on success general changes are applied before
                // the buff data is replaced with res.buffs.
                Contexts.World.ApplyChanges(res);
                Contexts.World.ReplaceWorldInfiDgnAbyssBuff(res.buffs);

                Controllers.AudioController.PlaySFX("UI_POSITIVE_POPUP");
                // Listeners run last, after world state already holds the new buffs.
                BuffSelectedEvent.Invoke();
            }
        }
    }
}
