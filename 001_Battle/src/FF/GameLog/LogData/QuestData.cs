/*
 * A log record for a quest that turns the quest's tab text into a numeric type plus its id.
 */
using System;
using UnityEngine;

namespace FF.GameLog.LogData {
  [Serializable]
  public class QuestData : PlayerGameData {
    public int quest_type; // {1,daily} {2,weekly} {3,achieve} {4,featachi}
    public string quest_idx; // 퀘스트 idx

    public void SetQuest (GameData.JsonObject.Asmt asmt) {
      quest_type = GetQuestType(asmt.tab);
      quest_idx = asmt.id_s;
    }

    /// <summary>
    /// Any other tab, null included, falls through to 0. For example, a tab of "event" logs a
    /// quest_type of 0.
    /// </summary>
    private int GetQuestType (string tab) {
      switch (tab) {
        case "daily": return 1;
        case "weekly": return 2;
        case "achieve": return 3;
        case "featachi": return 4;
      }

      return 0;
    }
  }
}
