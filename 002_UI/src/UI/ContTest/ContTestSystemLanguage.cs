/*
 * Lists each available language as a button. Pressing one sets that language in the local config
 * service and reboots the game.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public class ContTestSystemLanguage : ContTestWindowBase
    {
        public GameObject LanguageRows;

        protected override void Start()
        {
            base.Start();

            foreach (var language in Meta.LocalConfigService.LANGUAGES_AVAILABLE)
            {
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "System/LanguageButton")
                    .CreateInst(LanguageRows.transform);

                var btn = go.AddComponent<ContTestButton>();
                // The language is kept as its name string and parsed back on press, so each
                // entry's name must match a SystemLanguage member.
                btn.Params.Strs["language"] = language.ToString();
                btn.OnClick.AddListener(OnLanguageButtonPressed);

                var txt = go.GetComponentInChildren<Text>();
                txt.text = language.ToString();
            }
        }

        private void OnLanguageButtonPressed(ContTestButtonParams prms)
        {
            var language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), prms.Strs["language"]);
            Contexts.Meta.LocalConfigService.SetLanguage(language, true);
            UIBattle.Instance.RebootGame();
        }
    }
}
