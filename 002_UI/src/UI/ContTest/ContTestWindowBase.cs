/*
 * Base for the test windows: the Android back button and the close button both close the window
 * through T2MenuUI's Close.
 */
using FF;
using FF.GameOpera.JsonObject;
using FF.World;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

namespace UI.ContTest
{
    public class ContTestWindowBase : T2MenuUI
    {
        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        public void OnClickCloseButton()
        {
            Close();
        }
    }
}
