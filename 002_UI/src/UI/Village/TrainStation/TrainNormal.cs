/*
 * Normal train panel. Initialize loads the normal train description image and keeps the first
 * gacha menu of its train data. UpdateTrainInfo pushes that menu's single and ten-pull runs into
 * the two buttons. Each time the panel is enabled, it asks the currency board to show premium
 * train tickets and diamonds.
 */
using FF;
using static FF.GameInst;
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using UnityEngine.EventSystems;

namespace UI.Village.TrainStation
{
  public class TrainNormal : TrainBase
  {
    private GachaMenu m_kGachaMenu;

    public override void Initialize(
      GameEnums.ETrainType eTrainType,
      GachaTrainType kTrainTypeData,
      TrainStationGachaButton kButtonOne,
      TrainStationGachaButton kButtonTen)
    {
      base.Initialize(eTrainType, kTrainTypeData, kButtonOne, kButtonTen);
      this.SetDescriptionImageText("NormalTrainDescImageText");
      // Only the first menu is kept; if there are no menus, the field stays null.
      foreach (GachaMenu menu in this.m_kGachaTrainTypeData.Menus)
      {
        this.m_kGachaMenu = menu;
        break;
      }
    }

    public override void UpdateTrainInfo()
    {
      this.UpdateHasTicketCountInfo();
      this.UpdateGachaButtons();
    }

    /// <summary>
    /// Queries the inventory count of the item in the single run's second cost, unlike the free and
    /// pickup trains, which use the first cost.
    /// </summary>
    public override void UpdateHasTicketCountInfo() => Contexts.World.GetInvenItemCount(this.m_kGachaMenu.RunOne.Cost2Valu.ITM.itemID);

    protected override void UpdateGachaButtons()
    {
      // Both buttons share this train's type and menu and differ only in which run they show.
      this.m_kGetOneButton.UpdateGachaButton(this.m_eTrainType, this.m_kGachaMenu, this.m_kGachaMenu.RunOne);
      this.m_kGetTenButton.UpdateGachaButton(this.m_eTrainType, this.m_kGachaMenu, this.m_kGachaMenu.RunTen);
    }

    public override GachaMenu GetGachaMenu() => this.m_kGachaMenu;

    protected override void OnDestroy()
    {
      base.OnDestroy();
      this.m_kGachaMenu = (GachaMenu) null;
    }

    private void OnEnable() => FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((ExecuteEvents.EventFunction<IValuBoardEventHandler>) ((handler, data) => handler.ShowValu(new System.Collections.Generic.List<GameEnums.EValuBoardCurrencyType>()
    {
      GameEnums.EValuBoardCurrencyType.TrainTicket_Premium,
      GameEnums.EValuBoardCurrencyType.DIAMOND
    })));
  }
}
