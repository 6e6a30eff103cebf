/*
 * Popup for choosing the region of the region gacha train. Initialize pairs each region toggle
 * with a region gacha menu sorted by region order. It gives each toggle a state based on the open
 * instance's opened count and on which menus are open. A click then either swaps the selection or
 * opens a confirm popup for a region that is not open yet. The chosen region's name is shown in
 * RegionNameText, and on close the current selection string is passed back through the supplied
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using static FF.GameInst;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
  public partial class TrainRegionChangePopup : T2MenuUI
  {
    [SerializeField]
    private List<RegionChangeButton> m_listRegionToggles;
    private Dictionary<GameEnums.Region, RegionChangeButton> m_dicRegionToggles;
    private Action<string> m_funcOnFinishSelectRegion;
    /// <summary>
    /// Region name string; UpdateSelectRegionChangeButton parses it back to GameEnums.Region, so it
    /// must match an enum name.
    /// </summary>
    private string m_strCurrentSelectRegion;
    private ContOpenInst m_kNowOpenInst;
    private List<GachaMenu> m_listRegionGachaMenu;
    public Text RegionNameText;

    public void Initialize(
      ContOpenInst kNowOpenInst,
      GachaMenu kNowRegionGachaMenu,
      List<GameData.JsonObject.GachaMenu> listRegionGachaMenu,
      string strSelectedRegion,
      Action<string> funcOnFinishSelectRegion)
    {
      this.m_kNowOpenInst = kNowOpenInst;
      this.m_strCurrentSelectRegion = strSelectedRegion;
      this.m_funcOnFinishSelectRegion = funcOnFinishSelectRegion;
      this.m_dicRegionToggles = new Dictionary<GameEnums.Region, RegionChangeButton>(this.m_listRegionToggles.Count);
      RegionChangeButton kRegionButton = (RegionChangeButton) null;
      GameEnums.Region eRegion = GameEnums.Region.NONE;
      ERegionSelectState eState = ERegionSelectState.NONE;
      string strMenuID = (string) null;
      string strMenuRegion = (string) null;
      bool bIsMenuOpen = false;
      // The menu of the open instance itself; its region is treated as the base region below.
      GachaMenu cmOpen = Contexts.GameData.Get<GachaMenu>(kNowOpenInst.oContOpen.cmTypeID);
      // Menus are sorted by parsed Region value and then paired with toggles by list position, so
      // the toggle list must follow the same order and the menu list must be at least as long.
      this.m_listRegionGachaMenu = listRegionGachaMenu.OrderBy<GameData.JsonObject.GachaMenu, object>((System.Func<GameData.JsonObject.GachaMenu, object>) (kGachaMenu => Enum.Parse(typeof (GameEnums.Region), kGachaMenu.region))).ToList<GameData.JsonObject.GachaMenu>();
      int nOpenCount = Contexts.World.IsGachaRegionOpenCount(kNowOpenInst.openID);
      for (int index = 0; index < this.m_listRegionToggles.Count; ++index)
      {
        kRegionButton = this.m_listRegionToggles[index];
        eRegion = kRegionButton.GetRegion;
        strMenuID = this.m_listRegionGachaMenu[index].id;
        strMenuRegion = this.m_listRegionGachaMenu[index].region;
        bIsMenuOpen = Contexts.World.IsGachaRegionMenuIDOpen(kNowOpenInst.openID, strMenuID);
        // A repeated region ends Initialize here, before the name text and the close callback are
        // set.
        if (this.m_dicRegionToggles.ContainsKey(eRegion))
          return;
        // Nothing opened yet: only the base region is selectable, and it becomes the current
        // selection; every other region is inactive.
        if (nOpenCount <= 0)
        {
          if (strMenuRegion == cmOpen.region)
          {
            eState = ERegionSelectState.ACTIVE_SELECT;
            this.m_strCurrentSelectRegion = strMenuRegion;
          }
          else
            eState = ERegionSelectState.INACTIVE;
        }
        else if (strMenuRegion == cmOpen.region)
          eState = strMenuRegion != strSelectedRegion ? ERegionSelectState.CHANGE_TARGET : ERegionSelectState.ACTIVE_SELECT;
        else if (bIsMenuOpen && strMenuRegion == strSelectedRegion)
          eState = ERegionSelectState.ACTIVE_SELECT;
        else if (bIsMenuOpen && strMenuRegion != strSelectedRegion)
          eState = ERegionSelectState.ACTIVE_UNSELECT;
        else if (!bIsMenuOpen)
          eState = ERegionSelectState.INACTIVE;
        // Otherwise the base region is selected if it equals the passed selection and is a change
        // target if not. Opened menus are selected or unselected by the same comparison, and
        // unopened ones are inactive.
        kRegionButton.Initialize(eState, new Action<GameEnums.Region>(this.OnClickRegionButton), kNowOpenInst.edT);
        this.m_dicRegionToggles.Add(eRegion, kRegionButton);
      }
      this.UpdateRegionNameText();
      // On close, the region that is current at that moment is reported, including after the
      // forced close for an expired period.
      this.CloseEvent += (EventHandler<CloseEventArgs>) ((sender, args) => this.m_funcOnFinishSelectRegion(this.m_strCurrentSelectRegion));
    }

    private void OnClickRegionButton(GameEnums.Region eRegion)
    {
      ContOpenInst openForNow = Contexts.Start.GetGDGachaRegionOpenForNow();
      // If the open period changed while the popup was showing, the stored instance is stale, so a
      // toast is shown and the popup closes.
      if (this.m_kNowOpenInst.openID != openForNow.openID)
      {
        UIOpener.OpenToastMessage("TOASTMSG_INFO_UPDATE_TIME");
        this.Close();
      }
      else
      {
        // A click on an ACTIVE_SELECT region does nothing; an inactive region needs confirmation
        // before it opens.
        switch (this.m_dicRegionToggles[eRegion].SelectState)
        {
          case ERegionSelectState.INACTIVE:
            this.OpenConfirmPopup(eRegion);
            break;
          case ERegionSelectState.ACTIVE_UNSELECT:
          case ERegionSelectState.CHANGE_TARGET:
            this.UpdateSelectRegionChangeButton(eRegion);
            break;
        }
        this.UpdateRegionNameText();
      }
    }

    /// <summary>
    /// ExecuteOpenRegion and CancelOpenRegion are handed to the confirm popup as its two outcomes.
    /// </summary>
    private void OpenConfirmPopup(GameEnums.Region eRegion) => UIOpener.OpenMenuUI("ui_villagestation", "VillageStationAdditionPopup", (Action<GameObject>) (go => go.GetComponent<TrainRegionChangeConfirmPopup>().Initialize(eRegion, new Action<GameEnums.Region>(this.ExecuteOpenRegion), new Action<GameEnums.Region>(this.CancelOpenRegion))));

    private void UpdateSelectRegionChangeButton(GameEnums.Region eSelectRegion)
    {
      GameEnums.Region eCurrentRegion = (GameEnums.Region) Enum.Parse(typeof (GameEnums.Region), this.m_strCurrentSelectRegion);
      RegionChangeButton kCurrentToggle = this.m_dicRegionToggles[eCurrentRegion];
      RegionChangeButton kSelectToggle = this.m_dicRegionToggles[eSelectRegion];
      // The previous selection drops to ACTIVE_UNSELECT, even if it was the CHANGE_TARGET region.
      kCurrentToggle.SetSelectState(ERegionSelectState.ACTIVE_UNSELECT);
      kCurrentToggle.UpdateRegionButtonInfo();
      kSelectToggle.SetSelectState(ERegionSelectState.ACTIVE_SELECT);
      kSelectToggle.UpdateRegionButtonInfo();
      // Stored as the enum name, so the next parse of it yields the same region.
      this.m_strCurrentSelectRegion = eSelectRegion.ToString();
    }

    private void OpenTosatMessageByHasConsumable(ValuObj kCostValuObj)
    {
      string format = Contexts.Meta.TextService.Get("TOASTMSG_FAIL_REGION_CHANGE_LACK_VALUE");
      string strNameKey = string.Empty;
      string strValuName = string.Empty;
      // A BAS cost goes through a text key, and an ITM cost uses the item's own name; any other
      // category leaves the name empty.
      switch (kCostValuObj.Category)
      {
        case Category.BAS:
          strNameKey = Contexts.GameData.GetValuNameText(kCostValuObj);
          strValuName = Contexts.Meta.TextService.Get(strNameKey);
          break;
        case Category.ITM:
          strValuName = Contexts.GameData.Get<GameData.JsonObject.Item>(kCostValuObj.ITM.itemID).NameText;
          break;
      }
      UIOpener.OpenToastMessage(string.Format(format, (object) strValuName));
    }

    /// <summary>
    /// Cancelling only redraws that button from its unchanged state.
    /// </summary>
    private void CancelOpenRegion(GameEnums.Region eRegion) => this.m_dicRegionToggles[eRegion].UpdateRegionButtonInfo();

    public void OnClickBackButton() => this.Close();

    public override void OnAndroidBackButton() => this.OnClickBackButton();

    protected override void OnDestroy() => base.OnDestroy();

    private void UpdateRegionNameText()
    {
      GameData.JsonObject.Region data = Contexts.GameData.Get<GameData.JsonObject.Region>(this.m_strCurrentSelectRegion);
      this.RegionNameText.text = data.NameText;
    }
  }
}
