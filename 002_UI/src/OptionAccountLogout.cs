/*
 * Logout confirmation menu: Init stores a callback, and the logout click closes the menu first and
 * then invokes that callback if one was given.
 */
using UnityEngine.Events;

public class OptionAccountLogout : UI.T2MenuUI
{
    private UnityAction cbLogout;

    #region T2MenuUI, UIOpener

    public override void OnAndroidBackButton()
    {
        Close();
    }

    public void Init(UnityAction cbLogout)
    {
        this.cbLogout = cbLogout;
    }
    #endregion


    public void OnClickLogout()
    {
        Close();

        if (cbLogout != null)
        {
            cbLogout();
        }
    }
}
