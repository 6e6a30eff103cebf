/*
 * Builds a summon log record from a gacha run. It holds the pick count, the cost paid as either a
 * currency entry or an item entry, and one entry for each unit obtained.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FF.GameLog.LogData {
  [Serializable]
  public class GachaData : PlayerGameData {
    public int summon_type; // 소환 횟수
    public List<commonKeyData.pr_data> pr_data; // 1/10 !(pr_data != null) 아이템, 재화 nullable
    public List<commonKeyData.item_data> item_data; // 1/10 !(item_data != null) 아이템, 재화 nullable

    public void SetCommonData (GameData.JsonObject.GachaRun gachaRun, int costNo, List<Res.AddValuResult> addValuResults) {
      summon_type = gachaRun.pickCount;
      ValuObj costValuObj = gachaRun.GetCostValu(costNo);
      // Only one of pr_data and item_data is created, so the other stays null. A CRN cost goes to
      // pr_data and any other category goes to item_data.
      if (costValuObj.Category == Category.CRN) {
        pr_data = new List<commonKeyData.pr_data> { Util.CommonKeyDataUtil.GetPrData(costValuObj) };
      } else {
        item_data = new List<commonKeyData.item_data> { Util.CommonKeyDataUtil.GetItemData(costValuObj) };
      }

      // Results that are not UNT are skipped. A unit whose world entity is not found is still
      // logged, with an empty guid.
      foreach (var addValuResult in addValuResults) {
        if (addValuResult.valuObj.Category == Category.UNT) {
          var unit = Contexts.GameData.GetUnit(addValuResult.valuObj.UNT.unitID);
          var e = Contexts.World.GetEntityWithWorldUnitGuid(addValuResult.addedRes.unitGuid);
          var worldUnitGuid = e != null ? e.worldUnitGuid.Value : "";
          gacha_data.Add(Util.CommonKeyDataUtil.GetGachaData(worldUnitGuid, unit));
        }
      }
    }

    public List<commonKeyData.gacha_data> gacha_data = new List<commonKeyData.gacha_data>();
  }
}
