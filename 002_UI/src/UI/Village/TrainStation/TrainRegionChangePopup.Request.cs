using FENVOLIA.Backend;
using FF;
using GameData.JsonObject;

namespace UI.Village.TrainStation
{
  public partial class TrainRegionChangePopup
  {
    /// <summary>
    /// Opens the region's gacha menu for the current region period, paying GACHA_REGION_OPEN_COST.
    /// Without enough of the cost a toast names it and the button is redrawn; after the server
    /// opened it, the region becomes the selected one.
    /// </summary>
    private void ExecuteOpenRegion(GameEnums.Region eRegion)
    {
      var kCostValuObj = Contexts.GameData.Get<ConstValu>("GACHA_REGION_OPEN_COST").valuObj;
      if (!Contexts.World.HasConsumable(kCostValuObj))
      {
        this.OpenTosatMessageByHasConsumable(kCostValuObj);
        this.CancelOpenRegion(eRegion);
        return;
      }

      GachaMenu gdMenu = this.m_listRegionGachaMenu.Find(kGachaMenu => kGachaMenu.region == eRegion.ToString());
      if (gdMenu == null)
      {
        this.CancelOpenRegion(eRegion);
        return;
      }

      var param = new FF.Param.ShopGachaOpenRegionMenu { regionOpenID = this.m_kNowOpenInst.openID, menuID = gdMenu.id };
      UIOpener.OpenLoadingUI("shop/gachaOpenRegionMenu");
      Contexts.Start.Server.CallSeqNoAPI<FF.Param.ShopGachaOpenRegionMenu>("shop/gachaOpenRegionMenu", param, l3FuncRes =>
      {
        UIOpener.CloseLoadingUI("shop/gachaOpenRegionMenu");
        var res = FuncHelper.FuncResFromL3Res<FF.Res.ShopGachaOpenRegionMenu>(l3FuncRes);
        if (!res.IsOK)
        {
          this.CancelOpenRegion(eRegion);
          return;
        }

        Contexts.World.ApplyChanges(res);
        Contexts.World.ReplaceWorldGachaRegionOpen(res.regionOpenID, res.menuIDs, res.lastSelMenuID);
        if (this == null)
        {
          return;
        }
        this.m_dicRegionToggles[eRegion].SetSelectState(ERegionSelectState.ACTIVE_UNSELECT);
        this.UpdateSelectRegionChangeButton(eRegion);
        this.UpdateRegionNameText();
      }, strJsError =>
      {
        UIOpener.CloseLoadingUI("shop/gachaOpenRegionMenu");
        this.CancelOpenRegion(eRegion);
      });
    }
  }
}
