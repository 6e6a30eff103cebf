/*
 * Review prompt: the back and close buttons both close it, and the review button opens a fixed
 * store listing URL.
 */
using UnityEngine;

public class StoreReviewPopup : UI.T2MenuUI
{
    #region T2MenuUI, UIOpener

    public override void OnAndroidBackButton()
    {
        OnClickCloseButton();
    }

    public void OnClickCloseButton()
    {
        Close();
    }

    public void OnClickGoToReview()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    #endregion
}
