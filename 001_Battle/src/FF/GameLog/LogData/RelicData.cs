/*
 * A log record that adds a list of relic entries to the shared player and game fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FF.GameLog.LogData {
  [Serializable]
  public class RelicData : PlayerGameData {
    public List<commonKeyData.relic_data> relic_data = new List<commonKeyData.relic_data>(); // 유물, 정렬위치
  }
}
