/*
 * Shop and in-app purchase responses. Most derive from FuncResWithAddValuRes, so they carry
 * granted value changes next to the new displays, CRM entries, passes or subscriptions they
 * return. A few derive from FuncResBase and declare their own addValuResults list.
 * InAppCreatePurchaseV3 returns a purchase ID, a created flag, an integer status and a Data block
 * of payment values such as pay_url, amount, and day, week and month pay amounts.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class ShopBuyPrdV2 : FuncResWithAddValuRes
  {
    public string cmTypeID;
    public bool sendToMail;
  }

  [Serializable]
  public class ShopRefreshPage : FuncResWithAddValuRes
  {
    public List<Shop.Display> newDisplays;
    public List<Shop.CRM> newcrms;
  }

  [Serializable]
  public class ShopRefreshAllPages : FuncResWithAddValuRes
  {
    public List<Shop.Display> newDisplays;
    public List<Shop.CRM> newcrms;
  }

  [Serializable]
  public class ShopBuyPrdV3 : FuncResWithAddValuRes
  {
    public Shop.Display newDisplay;
    public bool mailSent;
  }

  [Serializable]
  public class ShopTestBuyPrdInApp : FuncResBase
  {
    /// <summary>
    /// Because this type derives from FuncResBase, it declares addValuResults itself alongside the
    /// in-app totals.
    /// </summary>
    public List<AddValuResult> addValuResults;
    public int inAppCent;
    public int inAppCount;
  }

  [Serializable]
  public class InAppFinishPurchaseV2 : FuncResBase
  {
    public List<AddValuResult> addValuResults;
    public int inAppCent;
    public int inAppCount;
    public Shop.CRM newCRM; // optional
    public Shop.Display newDisplay;
    public bool mailSent;

    public PurchaseInfo purchaseInfo;

    /// <summary>
    /// True only when newDisplay exists and has a non-empty id.
    /// </summary>
    public bool IsDisplayValid { get { return this.newDisplay != null && !string.IsNullOrEmpty(this.newDisplay.id); } }

    [Serializable]
    public class PurchaseInfo
    {
      public string shopPrdID;
      public string productID;
      public string googleOrderID;
      public string googleSignature;
      public string appleTransactionID;

      /// <summary>
      /// Uses googleOrderID unless it is null or empty, then falls back to appleTransactionID,
      /// which may itself be null; for example, googleOrderID "" and appleTransactionID "T1" give
      /// "T1".
      /// </summary>
      public string OrderID { get { return string.IsNullOrEmpty(this.googleOrderID) ? this.appleTransactionID : this.googleOrderID; } }

      public override string ToString()
      {
        // Concatenation prints null fields as empty text, and appleTransactionID appears only
        // through OrderID.
        System.Text.StringBuilder info = new System.Text.StringBuilder();
        info.Append("shopPrdID=" + this.shopPrdID);
        info.Append(", productID=" + this.productID);
        info.Append(", OrderOrTransID=" + this.OrderID);
        info.Append(", googleSignature=" + this.googleSignature);

        return info.ToString();
      }
    }
  }

  [Serializable]
  public class ShopTestBuyPrdInAppV3 : FuncResWithAddValuRes
  {

    /// <summary>
    /// Unlike ShopBuyPrdV3, which returns a single display, newDisplay here is a list.
    /// </summary>
    public List<Shop.Display> newDisplay;
    public bool mailSent;
  }

  [Serializable]
  public class ShopClaimPassOptional : FuncResWithAddValuRes
  {
    public Shop.Pass newShopPass;
  }

  [Serializable]
  public class ShopOrderStatusReq : FuncResWithAddValuRes
  {
    public List<Shop.Display> newDisplay;
    public Shop.CRM newCRM;
    public Shop.ShopPrd shopPrd;
    public bool mailSent;

    // status by vendor server
    public string status;
  }

  [Serializable]
  public class Data
  {
    public int andr;
    public string pay_url;
    public string order_id;
    public string extra;
    public int amount;
    public string product_id;
    public int day_pay_amount;
    public int week_pay_amount;
    public int month_pay_amount;
  }

  [Serializable]
  public class InAppCreatePurchaseV3 : FuncResBase
  {
    public string purchaseID;
    public bool created;
    public int status;
    /// <summary>
    /// Holds the Data block declared above, with its payment URL, order and amount fields.
    /// </summary>
    public Data param;
  }

  [Serializable]
  public class ShopClaimSpeWorld : FuncResWithAddValuRes
  {
    public List<int> newShopSpeWorldTaken;
  }

  [Serializable]
  public class ShopClaimPass : FuncResWithAddValuRes
  {
    public Shop.Pass newShopPass;
  }

  [Serializable]
  public class ShopStartCRM : FuncResBase
  {
    public Shop.CRM newCRM;
  }

  [Serializable]
  public class PopupGiftRes : FuncResBase
  {
    public List<Shop.CRM> crms;
  }

  [Serializable]
  public class ShopClaimAbyssWorld : FuncResWithAddValuRes
  {
    public List<int> newShopAbyssWorldTaken;
  }

  [Serializable]
  public class ShopSUbscrClaimSubscr : FuncResWithAddValuRes
  {
    public Res.Shop.Subscr newSubscr;
  }
}
