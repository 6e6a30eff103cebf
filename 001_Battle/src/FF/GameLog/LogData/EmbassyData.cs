using System;
using System.Collections.Generic;

namespace FF.GameLog.LogData {
  [Serializable]
  public class EmbassyData : PlayerGameData {
    public string region; // 이시스 대성당, 테스, - Embassy 테이블 region 참고
    public int old_lv;
    public int cur_lv;

    /// <summary>
    /// Region names come from the Embassy table's region column.
    /// </summary>
    public void SetCommonData(string region, int oldLv, int curLv) {
      this.region = region;
      this.old_lv = oldLv;
      this.cur_lv = curLv;
    }

    public List<commonKeyData.pr_data> pr_data = new List<commonKeyData.pr_data>(); // 재료 아이템, 재화 nullable
  }
}
