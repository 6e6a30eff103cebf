using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using OBDEZA.IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// J25 billing, J41 test-build automation: through the game's own calls (the product popup, the IAP wrapper, the play
// bot) against the server stand-in on tests/Game.Tests/data/account. (J4, J5, J8: LaunchTests.)
[Collection("Engine")]
public class AccountTests
{
    const string Mode = "accounttest";

    /// <summary>The account record as EntitasSystem.Start sets it up and StartInitSystem loads it.</summary>
    static Start.AccInfoLoadService AccInfo()
    {
        var acc = new Start.AccInfoLoadService();
        acc.SetServerMode(Mode);
        ((Start.IAccInfoLoadService)acc).LoadAccInfo();
        return acc;
    }

    sealed class PurchaseEvents : IMHIAPStorePurchaseListener
    {
        public readonly List<string> Seen = new List<string>();
        public void OnMHIAPPurchaseProcess() => Seen.Add("process");
        public void OnMHIAPPurchaseCompleted() => Seen.Add("completed");
        public void OnMHIAPPurchaseFailure() => Seen.Add("failure");
    }

    // J25 (Q4): the product popup's buy button has the server create the order and asks the SDK to pay; no payment
    // ever comes back, so the purchase never completes and its loading UI stays up. The store wrapper refuses a
    // purchase while the store is not set up, and even an opened store (a test's own call) refuses it.
    [Fact]
    public void ARealMoneyPurchaseIsOrderedButNeverPaidOrGranted()
    {
        using var s = new TestSession("account");
        var prd = new GameData.JsonObject.ShopPrd { id = "prd_gem_60", priceInApp = "gem_60" };
        JalsaViaSDKBase.InitNJSDK();
        if (GameInst.EventManager == null) new GameObject("EventManager").AddComponent<EventManager>();
        var panel = UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("M1LoadingUIPanel", typeof(UI.M1LoadingUIPanel))).GetComponent<UI.M1LoadingUIPanel>();
        var info = UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("M1ProductInfo", typeof(UI.Shop.MarketTab_02.M1ProductInfo))).GetComponent<UI.Shop.MarketTab_02.M1ProductInfo>();
        HostLoop.RunFrames(1);
        UIOpener.SetOpenUIService(new M1OpenUIService(null, null, null, null, panel));
        typeof(UI.Shop.MarketTab_02.ProductInfo).GetField("_gdShopPrd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(info, prd); // as Initialize sets it
        bool completed = false;
        info.PurchaseCompletedEvent += (o, e) => completed = true;
        try
        {
            info.OnClickPurchaseButton();
            Assert.True(panel.IsOpenedLoadingUIExists("shop/buyPrd/inApp"));
            Assert.True(TestSession.Frames(() => s.Sent("inApp/createPurchaseV3").Length == 1 && !s.FFServer.IsSendingRequest), "inApp/createPurchaseV3 was not sent");
            HostLoop.RunFrames(30);
            Assert.False(completed);
            Assert.True(panel.IsOpenedLoadingUIExists("shop/buyPrd/inApp"));
            Assert.Equal("ord-1", typeof(UI.Shop.MarketTab_02.M1ProductInfo).GetField("m_order_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(info));

            // a payment report from the SDK (the test's own call: the stand-in never pays) only has the order polled;
            // while the server's order status is not "finished" nothing is granted and the loading UI stays
            FF.QKCoroutiner.SetCoroutiner(s.FFServer); // as GameInit sets itself
            ((JalsaViaSDKAndroid)JalsaViaSDKBase.Instance).PayCallBack((int)JalsaViaSDKCode.CODE_PAY_SUCCESS, "");
            Assert.True(TestSession.Frames(() => s.Sent("shop/orderStatusReq").Length >= 2), "the order was not polled");
            Assert.False(completed);
            Assert.True(panel.IsOpenedLoadingUIExists("shop/buyPrd/inApp"));
        }
        finally
        {
            UIOpener.SetOpenUIService(null);
            UnityEngine.Object.Destroy(info.gameObject);
            UnityEngine.Object.Destroy(panel.gameObject);
            HostLoop.RunFrame();
        }

        var events = new PurchaseEvents();
        MHIAPStoreListener.InitializeStore();
        MHIAPStoreListener.Instance.AddListener(events);
        try
        {
            if (!MHIAPStoreListener.IsInitializationComplete)
                Assert.False(MHIAPStoreListener.Instance.InitiatePurchase("gem_60", prd));

            var log = new GameObject("LogServer").AddComponent<FF.GameLog.Server.LogServer>();
            Contexts.Start.ReplaceStartBackendService(s.FFServer, log, null);
            UnityPurchasing.StoreAvailableForTests = true;
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            var inApps = new DataTable<GameData.JsonObject.InApp>(null, JsonUtility.FromJson<TableFile<GameData.JsonObject.InApp>>(
                "{\"table\":\"InApp\",\"rows\":[{\"inAppID\":\"gem_60\",\"productID\":\"store.gem60\",\"platform\":\"google\"},{\"inAppID\":\"gem_ios\",\"productID\":\"x\",\"platform\":\"ios\"}]}"));
            MHIAPConfigurationHelper.PopulateConfigurationBuilder(ref builder, inApps);
            UnityPurchasing.Initialize(MHIAPStoreListener.Instance, builder);
            Assert.Equal(new[] { "gem_60" }, MHIAPStoreListener.Instance.StoreController.products.all.Select(p => p.definition.id));
            Assert.Equal("store.gem60", MHIAPStoreListener.Instance.GetProduct("gem_60").definition.storeSpecificId);

            Assert.True(MHIAPStoreListener.Instance.InitiatePurchase("gem_60", prd));
            Assert.Equal(new[] { "failure" }, events.Seen);
            UnityEngine.Object.Destroy(log.gameObject);
        }
        finally
        {
            UnityPurchasing.StoreAvailableForTests = false;
            MHIAPStoreListener.Instance.RemoveListener(events);
        }
    }

    // J41: the test menu's reset drops the saved account (the play bot: UpkeepLobbyTests)
    [Fact]
    public void TheTestMenusResetDropsTheAccount()
    {
        TestRun.Ready();
        var acc = AccInfo();
        Contexts.Start.ReplaceStartAccInfoService(acc);
        acc.SetLastServerID("9");
        Assert.True(((Start.IAccInfoLoadService)AccInfo()).HasAccInfoSaved());
        var reset = new FFInput.TestMain.ResetAccInfoSystem(Contexts.sharedInstance);
        var input = Contexts.sharedInstance.input.CreateEntity();
        input.isFFInputTestMainResetAccInfo = true;
        reset.Execute();
        Assert.False(((Start.IAccInfoLoadService)AccInfo()).HasAccInfoSaved());
        Assert.False(input.isEnabled);
    }
}
