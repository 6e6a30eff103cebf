/// <summary>
/// Service agreement menu whose two links open the policy and terms URLs, each read from the text
/// service by key; the Android back button closes it.
/// </summary>
public class OptionServiceAgree : UI.T2MenuUI
{
    #region T2MenuUI, UIOpener
    public override void OnAndroidBackButton()
    {
        Close();
    }
    #endregion

    #region Link
    public void OnClickPersonalInfo()
    {
        UnityEngine.Application.OpenURL(Contexts.Meta.TextService.GetText("URL_POLICY"));
    }

    public void OnClickTos()
    {
        UnityEngine.Application.OpenURL(Contexts.Meta.TextService.GetText("URL_SERVICE"));
    }
    #endregion
}
