/*
 * Language picker in which turning on a toggle only records the choice in _language and refreshes
 * the change button, while pressing that button saves the language and reboots the game. Start
 * hides the toggles for languages outside LANGUAGES_SELECTABLE, switches on the toggle of the
 * saved language and records that language. Because the recorded choice then equals the saved one,
 * the change button stays disabled until a different language is picked.
 */
using System;
using System.Collections.Generic;
using Controllers;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 옵션 메뉴 / 언어 선택
    /// </summary>
    public class OptionLanguage : T2MenuUI
    {
        private const string UI_LANGUAGE_SELECT_SFX_ID = "UI_SELECT";
        
        /// <summary>
        /// The pending choice; it equals the saved language until another toggle is turned on.
        /// </summary>
        private SystemLanguage _language;

        public DarkableButton ChangeButton;
        /// <summary>
        /// Language and toggle pairs filled in the inspector; FindIndex uses the first pair that
        /// matches the saved language.
        /// </summary>
        public List<LanguageToggle> LanguageToggles;
        
        [Serializable]
        public struct LanguageToggle
        {
            public SystemLanguage Language;
            public Toggle Toggle;
        }

        protected override void Start()
        {
            base.Start();

            var language = Contexts.Meta.LocalConfigService.GetLanguage();
            foreach (LanguageToggle item in LanguageToggles)
            {
                // Hidden toggles stay in the list, so the saved language's toggle is still
                // switched on below even if it is hidden.
                if (!Meta.LocalConfigService.LANGUAGES_SELECTABLE.Contains(item.Language))
                {
                    item.Toggle.gameObject.SetActive(false);
                }
            }
            var index = LanguageToggles.FindIndex(item => item.Language == language);
            // When no pair matches the saved language, no toggle is switched on, but the language
            // is still recorded below.
            if (index >= 0)
            {
                LanguageToggles[index].Toggle.isOn = true;
            }
            
            // 선택 중인 언어를 표시합니다.
            this.SetLanguage(language);
        }

        private void SetLanguage(SystemLanguage value)
        {
            _language = value;

            // Every change of _language refreshes the button, so its state follows whether the
            // choice differs from the saved language.
            this.UpdateChangeButtonState();
        }

        private void SetLanguageWithSelectSFX(SystemLanguage value)
        {
            // The select sound plays only on the toggle handler path, not for the value recorded
            // in Start.
            AudioController.PlaySFX(UI_LANGUAGE_SELECT_SFX_ID, false);
            this.SetLanguage(value);
        }
        
        public void OnValueChangedKoreanToggle(bool value)
        {
            // A toggle turning off also raises this event; returning on false means only the
            // toggle being turned on sets the language.
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.Korean);
        }

        public void OnValueChangedEnglishToggle(bool value)
        {
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.English);
        }

        public void OnValueChangedJapaneseToggle(bool value)
        {
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.Japanese);
        }

        public void OnValueChangedChineseSimplifiedToggle(bool value)
        {
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.ChineseSimplified);
        }
        public void OnValueChangedChineseTraditionalToggle(bool value)
        {
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.ChineseTraditional);
        }
        public void OnValueChangedGermanToggle(bool value)
        {
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.German);
        }
        public void OnValueChangedFrenchToggle(bool value)
        {
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.French);
        }
        
        public void OnValueChangedThaiToggle(bool value)
        {
            if (!value)
            {
                return;
            }

            this.SetLanguageWithSelectSFX(SystemLanguage.Thai);
        }

        public override void OnAndroidBackButton()
        {
            this.Close();
        }

        public void OnClickChangeButton()
        {
            // 기존 언어랑 같다면
            if (Contexts.Meta.LocalConfigService.GetLanguage() == _language)
            {
                FF.UIOpener.OpenToastMessage("OPTION_SYSTEM_01");
                return;
            }
            
            // 언어 적용
            Contexts.Meta.LocalConfigService.SetLanguage(_language, true);
            // The language is saved first, passing true, and then the game is rebooted.
            UIBattle.Instance.RebootGame();
        }

        public void UpdateChangeButtonState()
        {
            // Enabled only when the pending language differs from the saved one: saved Korean with
            // English picked gives Normal, and Korean picked again gives Disabled.
            bool enableChangeButton = Contexts.Meta.LocalConfigService.GetLanguage() != _language;
            this.ChangeButton.SetButtonState(enableChangeButton
                ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal
                : global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled);
        }
    }
}
