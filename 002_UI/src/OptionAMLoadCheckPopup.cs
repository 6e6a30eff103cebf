/*
 * Shows an account popup whose description puts the given ID between two localized texts, and
 * keeps a callback for the OK button.
 */
using FF;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class OptionAMLoadCheckPopup : T2MenuUI
{
    public LocalizedText textTitle;
    public LocalizedText textDesc;

    private UnityAction cbSuccess;

    public void Init(string guid, UnityAction cbSuccess)
    {
        textTitle.SetText(Contexts.Meta.TextService.Get("PopUp_Account"));
        textDesc.SetText(Contexts.Meta.TextService.Get("PopUp_Account_Text_04") + "\n ID : " + guid + "\n" + Contexts.Meta.TextService.Get("PopUp_Account_Text_05"));
        this.cbSuccess = cbSuccess;
    }

    public void OnClickOk()
    {
        Close();
        // Runs after Close, and a null callback is skipped.
        cbSuccess?.Invoke();
    }

    public override void OnAndroidBackButton()
    {
        // The back button closes without invoking the stored callback.
        Close();
    }
}
