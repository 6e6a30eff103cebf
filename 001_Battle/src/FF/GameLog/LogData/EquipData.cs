/*
 * A log record that adds a list of equipment entries to the shared player and game fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FF.GameLog.LogData {
  [Serializable]
  public class EquipData : PlayerGameData {
    public List<commonKeyData.equip_data> equip_data = new List<commonKeyData.equip_data>(); // 장비, 정렬위치
  }
}
