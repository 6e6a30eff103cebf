/*
 * Confirmation popup shown before a market purchase. The buy button records a for-today user
 * setting when the don't-show-today toggle is on, closes the popup, and then calls the callback
 * given to Initialize with the stored buy popup. The close and Android back buttons only close it,
 * and destruction clears the callback and the toggle.
 */
using System;
using UI.Village.Market;
using UnityEngine;
using UnityEngine.UI;

public class UIMarketBuyAlertPopup : UI.T2MenuUI
{
    private Action<UIMarketBuyPopup> m_funcOnClickBuyButton;

    private bool m_bIsCheckNotShowToday = false;
    private UIMarketBuyPopup _popup;

    public void Initialize(Action<UIMarketBuyPopup> funcRequestBuy, UIMarketBuyPopup popup)
    {
        m_funcOnClickBuyButton = funcRequestBuy;
        _popup = popup;
    }

    public void OnClickBuyButton()
    {
        if (m_bIsCheckNotShowToday)
        {
            // Written only when the toggle is on at the moment of buying, and set for today only.
            Contexts.World.SetUserConfigBoolForToday("ucfg#b#no_market_purchase_confirm_popup", true);
        }
        // Closes before invoking the callback; Initialize must have run first, or the null
        // callback throws.
        Close();
        m_funcOnClickBuyButton(_popup);
    }

    public void OnClickCloseButton()
    {
        Close();
    }

    public override void OnAndroidBackButton()
    {
        OnClickCloseButton();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        m_funcOnClickBuyButton = null;
        m_bIsCheckNotShowToday = false;
    }

    public void OnClickCheckNotShowTodayButton()
    {
        // Each click flips the toggle, so two clicks leave it off.
        m_bIsCheckNotShowToday = !m_bIsCheckNotShowToday;
    }
}
