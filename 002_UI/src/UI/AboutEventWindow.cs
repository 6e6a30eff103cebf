/*
 * A menu window with title and remaining-time text fields. The Android back button closes it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class AboutEventWindow : T1MenuUI
    {
        public Text TitleText;
        public Text RemainTimeText;

        public void Initialize()
        {
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
