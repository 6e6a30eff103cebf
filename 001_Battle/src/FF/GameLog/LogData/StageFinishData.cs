/*
 * Extends the stage record with a battle result. It first fills the party, power and synergy
 * fields, then stores win and pt, then adds one reward entry for each added valuable and one
 * damage entry for each unit stat.
 */
using FF.Param;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FF.GameLog.LogData {
  [Serializable]
  public class StageFinishData : StageData {
    // time_data는 minimumData로 분리
    public int win;
    public int pt;
    public void SetCommonData(GameEnums.PartyType partyType, List<Res.AddValuResult> addValuResults, int win, int pt, List<FF.Param.BattleUnitStat> battleUnitStats) {
      SetCommonData(partyType);
      this.win = win;
      this.pt = pt;
      foreach (var addValuRes in addValuResults) {
        reward_data.Add(Util.CommonKeyDataUtil.GetRewardData(addValuRes));
      }
      // A null stat list is allowed and leaves damage_data empty. addValuResults must not be null,
      // because it is iterated directly.
      if (battleUnitStats != null) {
        foreach (var stat in battleUnitStats) {
          damage_data.Add(Util.CommonKeyDataUtil.GetDamageData(stat));
        }
      }
    }
    public List<commonKeyData.damage_data> damage_data = new List<commonKeyData.damage_data>(); // 데미지 딜 정보 nullable
    public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>(); // 보상 정보 nullable
  }
}
