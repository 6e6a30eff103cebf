/*
 * Closes this menu and opens the OptionAMConnect menu from ui_optionmenu when the link button is
 * clicked.
 */
using UI;
using UnityEngine;

public class OptionAccountLink : T2MenuUI
{
    /// <summary>
    /// Empty override, so the Android back button does nothing here.
    /// </summary>
    public override void OnAndroidBackButton()
    {
    }

    public void Init()
    {
    }

    public void OnClickAccountLinkButton()
    {
        Close();
        FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionAMConnect");
    }
}
