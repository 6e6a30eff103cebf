using System;
using FF.GameLog.LogData.Util;
using GameData.JsonObject;
using UnityEngine;

namespace FF.GameLog.LogData {
  #region BASE_DATA

  /// <summary>
  /// 시트 스키마에 명시된 키 필드를 포함
  /// </summary>
  [Serializable]
  public class MinimumData : BaseData {
    public string _time;

    /// <summary>
    /// Each level calls base first, so _time is filled before the player fields.
    /// </summary>
    public override void FillStaticValues() {
      base.FillStaticValues();
      _time = TimeUtil.V__time;
    }
  }

  /// <summary>
  /// 시트 스키마에 명시된 키 필드를 포함하며 유저 식별자를 포함
  /// </summary>
  [Serializable]
  public class PlayerData : MinimumData {
    public string nid;
    public string gnid;

    public override void FillStaticValues() {
      base.FillStaticValues();
      nid = AccountUtil.V_nid;
      gnid = AccountUtil.V_gnid;
    }
  }

  /// <summary>
  /// 시트 스키마에 명시된 키 필드를 포함하며 유저 식별자와 게임 등급 데이터를 포함
  /// </summary>
  [Serializable]
  public class PlayerGameData : PlayerData {
    public string server_id;
    public int max_story;
    public int pl;
    public string rsn;

    /// <summary>
    /// rsn is not filled here. Subclasses or callers set it.
    /// </summary>
    public override void FillStaticValues() {
      base.FillStaticValues();
      server_id = V_server_id;
      max_story = PlayerUtil.V_maxStory;
      pl = PlayerUtil.V_pl;
    }
  }
  #endregion
}
