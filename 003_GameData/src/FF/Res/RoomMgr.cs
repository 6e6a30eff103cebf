using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class RoomMgr
  {
    public List<InfiDgn> infiDgns; // 무한 던전
    public List<Incident> incidents; // 돌발!
    public List<RAC> racs; // 타워 디팬스
    public Nightmare nightmare;

    /// <summary>
    /// Infinite dungeon progress per type, with its applied buffs.
    /// </summary>
    [Serializable]
    public class InfiDgn
    {
      [Serializable]
      public class Buff
      {
        public string spe;
        public int level;

        /// <summary>
        /// Formats as "spe_level". For example, spe "a" with level 3 gives "a_3".
        /// </summary>
        public override string ToString()
        {
          return string.Format("{0}_{1}", this.spe, this.level);
        }
      }

      public string typeName;
      public int num;
      public int level;
      public List<Buff> buffs;
    }

    [Serializable]
    public class Incident
    {
      public string roomID;
      public string openID;
      public int addCount;
      public int record; // 최고 클리어 기록
    }

    /// <summary>
    /// Hmm, room:TD_Assault-Clash은 나중에 타워도 서버에서 관리하도록 바꾸면서 만들어진 것인데
    /// 명명규칙이 다른 기존 room:UUID과 달라서 먼가 번거롭고 찜찜하겠지만 일단 냅두시죠.
    /// </summary>
    [Serializable]
    public class RAC
    {
      /// <summary>
      /// racID doubles as the stage key. asCount and clCount count the assault and clash modes
      /// separately.
      /// </summary>
      public string racID; // A.K.A stageKey
      public string openID;
      public int selVal;
      public int asCount; // Assault count
      public int clCount; // Clash count
    }

    /// <summary>
    /// Nightmare mode state. The last* fields keep the previous run's results next to the current
    /// run.
    /// </summary>
    [Serializable]
    public class Nightmare
    {
      public string openID;
      public string setID;
      public int selVal;
      public int dropSelVal;
      public int maxStage;
      public int clearStage;
      public bool skipDone;
      public int lastSelVal;
      public int lastDropSelVal;
      public int lastClearStage;
      public bool lastRewRcvd;
      // openID의 null 체크 뿐만 아래의 나머지 필드도 체크해야 오픈 체크가 됨.
      // 마지막 보상만 받은 경우 openID는 여전히 있고 setID는 텅텅 빈 식이다.
      public bool IsOpenIDSet() { return !string.IsNullOrEmpty(this.openID); }
      /// <summary>
      /// True only when skip is unused, nothing is cleared this run, and the last run cleared at
      /// least one stage with a positive selVal.
      /// </summary>
      public bool IsSkippable { get { return !this.skipDone && this.clearStage == 0 && this.lastClearStage > 0 && this.lastSelVal > 0; } }
    }
  }
}
