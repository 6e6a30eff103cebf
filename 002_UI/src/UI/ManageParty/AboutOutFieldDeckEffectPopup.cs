/*
 * Popup with two text fields, a base effect and a bonus effect, that callers fill through the two
 * setters; the Android back button closes it.
 */
using UI;

namespace UI.ManageParty
{
    public class AboutOutFieldDeckEffectPopup : T2MenuUI
    {
        public UnityEngine.UI.Text BaseEffectText;
        public UnityEngine.UI.Text BonusEffectText;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void SetBaseEffectText(string value)
        {
            BaseEffectText.text = value;
        }

        public void SetBonusEffectText(string value)
        {
            BonusEffectText.text = value;
        }
    }
}
