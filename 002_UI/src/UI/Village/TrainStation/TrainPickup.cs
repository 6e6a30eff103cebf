/*
 * Pickup train panel. Besides the shared gacha buttons, it shows the chosen pickup unit's icon,
 * how many pickup pulls remain out of the limit, and a countdown to the end of the current pickup
 * limit instance. UpdateTrainInfo refreshes all of these. Initialize runs it, the unit select
 * popup's callback runs it, and so does the countdown when it reaches zero. It fetches the
 * instance and the pickup menu again before the icon, counter and buttons read them. The main icon
 * comes from a pool and goes back to it when replaced or destroyed.
 */
using System;
using System.Collections.Generic;
using FF;
using static FF.GameInst;
using FF.GameOpera.JsonObject;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Asset;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
  public class TrainPickup : TrainBase
  {
    [SerializeField]
    private GameObject m_kEmptyIconSlotObject;
    [SerializeField]
    private Transform m_kMainIconBase;
    [SerializeField]
    private Text m_kPickupCountText;
    [SerializeField]
    private Text m_kRemainTimeText;
    private Color _red = (Color) new Color32(byte.MaxValue, (byte) 104, (byte) 75, byte.MaxValue);
    private Color _white = (Color) new Color32((byte) 219, (byte) 217, (byte) 211, byte.MaxValue);
    /// <summary>
    /// Both stay -1 until SetPickupCountText first runs, and both are passed to the unit select
    /// popup.
    /// </summary>
    private int m_nMaxPickupCount = -1;
    private int m_nCurPickupCount = -1;
    private ContOpenInst m_kNowPickupInst;
    private GachaMenu m_kGachaMenu;
    /// <summary>
    /// Set whenever the limit instance is fetched again, and cleared when its countdown ends, which
    /// stops the per-frame updates.
    /// </summary>
    private bool m_bIsUpdateRemainTime;
    private Icon m_kMainIcon;

    public override void Initialize(
      GameEnums.ETrainType eTrainType,
      GachaTrainType kTrainTypeData,
      TrainStationGachaButton kButtonOne,
      TrainStationGachaButton kButtonTen)
    {
      base.Initialize(eTrainType, kTrainTypeData, kButtonOne, kButtonTen);
      this.SetDescriptionImageText("PickupTrainDescImageText");
      // The first menu serves as a fallback; UpdateTrainInfo below replaces it with the first
      // pickup menu if there is one.
      foreach (GachaMenu menu in this.m_kGachaTrainTypeData.Menus)
      {
        this.m_kGachaMenu = menu;
        break;
      }
      this.UpdateTrainInfo();
    }

    private void UpdatePickupLimitForNow()
    {
      // Re-arms the countdown for the newly fetched instance; this restarts Update after a refresh
      // caused by expiry.
      this.m_bIsUpdateRemainTime = true;
      this.m_kNowPickupInst = Contexts.Start.GetGDGachaPickupLimitForNow();
      foreach (GachaMenu menu in this.m_kGachaTrainTypeData.Menus)
      {
        if (menu.TrainType.IsPickupTrain)
        {
          this.m_kGachaMenu = menu;
          break;
        }
      }
    }

    private void SetMainIcon()
    {
      // The previous icon goes back to the pool first, so a refresh does not leave the old icon
      // behind.
      if ((UnityEngine.Object) this.m_kMainIcon != (UnityEngine.Object) null)
      {
        GameObjectPool<string, Icon>.Return(this.m_kMainIcon);
        this.m_kMainIcon = (Icon) null;
      }
      string unitId = Contexts.World.worldGachaPickup.UnitID;
      // No pickup unit is chosen: the empty slot is shown and the icon holder hidden instead.
      if (string.IsNullOrEmpty(unitId))
      {
        this.m_kEmptyIconSlotObject.SetActive(true);
        this.m_kMainIconBase.gameObject.SetActive(false);
      }
      else
      {
        this.m_kEmptyIconSlotObject.SetActive(false);
        this.m_kMainIconBase.gameObject.SetActive(true);
        ValuObj icon = ValuObj.CreateValuUNT(unitId);
        this.m_kMainIcon = IconPool.Instance.Get(icon, this.m_kMainIconBase);
        this.m_kMainIcon.gameObject.SetActive(true);
        this.m_kMainIcon.TouchPanel.SetActive(false);
      }
    }

    private void SetPickupCountText()
    {
      WorldEntity coInstEntity = Contexts.World.GetCOInstEntity(this.m_kNowPickupInst.openID);
      int cmPlayCnt = this.m_kNowPickupInst.oContOpen.cmPlayCnt;
      // Remaining pickups are the limit minus the plays on this instance, floored at 0: a limit of
      // 10 with 3 plays shows 7, and with 12 plays shows 0.
      int nCurPickupCount = Mathf.Max(0, cmPlayCnt - coInstEntity.worldContOpenPlayCount.Value);
      this.m_kPickupCountText.text = string.Format(Contexts.Meta.TextService.Get("GACHA_PICK_UP_COUNT"), (object) nCurPickupCount, (object) cmPlayCnt);
      this.m_nMaxPickupCount = cmPlayCnt;
      this.m_nCurPickupCount = nCurPickupCount;
    }

    public override void UpdateTrainInfo()
    {
      this.UpdateHasTicketCountInfo();
      // Must run before SetPickupCountText and UpdateGachaButtons, which read the newly fetched
      // instance and menu.
      this.UpdatePickupLimitForNow();
      this.SetMainIcon();
      this.SetPickupCountText();
      this.UpdateGachaButtons();
    }

    protected override void UpdateGachaButtons()
    {
      this.m_kGetOneButton.UpdateGachaButton(this.m_eTrainType, this.m_kGachaMenu, this.m_kGachaMenu.RunOne, this.m_kNowPickupInst);
      this.m_kGetTenButton.UpdateGachaButton(this.m_eTrainType, this.m_kGachaMenu, this.m_kGachaMenu.RunTen, this.m_kNowPickupInst);
    }

    /// <summary>
    /// The popup receives the menu's epic units, the instance end time and both counters, and its
    /// finish callback refreshes the whole panel.
    /// </summary>
    public void OnClickUnitSelectButton() => UIOpener.OpenMenuUI("ui_villagestation", "VillageStationSelectPopup", (Action<GameObject>) (go => go.GetComponent<TrainStationUnitSelectPopup>().Initialize(this.m_kGachaMenu.EpicUnitsInRunsCommon, this.m_kNowPickupInst.edT, this.m_nCurPickupCount, this.m_nMaxPickupCount, new Action<string>(this.OnFinishSelectUnit))));

    private void OnFinishSelectUnit(string strSelectUnitID) => this.UpdateTrainInfo();

    private void Update()
    {
      if (!this.m_bIsUpdateRemainTime)
        return;
      this.UpdateRemainTimeText();
    }

    private void UpdateRemainTimeText()
    {
      double remainTime = this.m_kNowPickupInst.edT - Contexts.Start.startGameTime.Value;
      this.m_kRemainTimeText.text = TextFormatter.FormatTimeString(Math.Max(0.0, remainTime));
      // At or past the end time, the flag is cleared first; UpdateTrainInfo then fetches the next
      // instance and sets the flag again, so the countdown resumes for the new period.
      if (remainTime > 0.0)
        return;
      this.m_bIsUpdateRemainTime = false;
      this.UpdateTrainInfo();
    }

    public override GachaMenu GetGachaMenu() => this.m_kGachaMenu;

    public override void UpdateHasTicketCountInfo() => Contexts.World.GetInvenItemCount(this.m_kGachaMenu.RunOne.Cost1Valu.ITM.itemID);

    protected override void OnDestroy()
    {
      base.OnDestroy();
      if ((UnityEngine.Object) this.m_kMainIcon != (UnityEngine.Object) null)
      {
        GameObjectPool<string, Icon>.Return(this.m_kMainIcon);
        this.m_kMainIcon = (Icon) null;
      }
      this.m_kNowPickupInst = (ContOpenInst) null;
      this.m_kGachaMenu = (GachaMenu) null;
      this.m_bIsUpdateRemainTime = false;
      this.m_kPickupCountText = (Text) null;
      this.m_kRemainTimeText = (Text) null;
    }

    private void OnEnable() => FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((ExecuteEvents.EventFunction<IValuBoardEventHandler>) ((handler, data) => handler.ShowValu(new List<GameEnums.EValuBoardCurrencyType>()
    {
      GameEnums.EValuBoardCurrencyType.GACHA_PASS_PICKUP,
      GameEnums.EValuBoardCurrencyType.DIAMOND
    })));
  }
}
