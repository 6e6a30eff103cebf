/*
 * Community links menu: each button opens a URL read from the text table, and Init shows the cafe
 * button only when the configured language is Korean.
 */
using UnityEngine;

namespace UI
{
    public class OptionCommunity : T2MenuUI
    {
        public GameObject btnCafe;

        public void Init()
        {
            var isKorea = Contexts.Meta.LocalConfigService.GetLanguage() == SystemLanguage.Korean;
            // Init has to be called after the menu opens; OptionMenu calls it in its open
            // callback.
            btnCafe.SetActive(isKorea);
        }
        
        public void OnClickFacebookButton()
        {
            Application.OpenURL(Contexts.Meta.TextService.Get("SYS_COMMUNITY_URL1"));
        }

        public void OnClickNaverCafe()
        {
            Application.OpenURL(Contexts.Meta.TextService.Get("SYS_COMMUNITY_URL2"));
        }
        
        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
