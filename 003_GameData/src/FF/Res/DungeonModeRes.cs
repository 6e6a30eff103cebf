/*
 * Serializable response types for several battle modes, mostly in start/finish pairs. Start
 * responses derive from FuncResBase and give the client a seed plus a BattleSpawn. Finish
 * responses derive from FuncResWithAddValuRes, so they also carry the granted value changes in
 * addValuResults. The nightmare responses return a RoomMgr.Nightmare snapshot alongside their
 * result.
 */
using System;

namespace FF.Res
{
  // 상륙작전

  [Serializable]
  public class TDACOpenAssault : FuncResBase
  {
    public int selVal;
  }

  [Serializable]
  public class TDACStartAssault : FuncResBase
  {
    public string racID;
    public string openID; // 이걸 접속하고 있지 않으면 유닛 차감
    public int seed;
    public BattleSpawn btlSpawn;
  }

  [Serializable]
  public class TDACFinishAssault : FuncResWithAddValuRes
  {
    public string racID;
    public string openID;
    public bool victory; // updated TD27 auto rec
  }

  // 거점 강탈

  [Serializable]
  public class TDACStartClash : FuncResBase
  {
    public string racID;
    public string openID; // 이걸 접속하고 있지 않으면 유닛 차감
    public int seed;
    public BattleSpawn btlSpawn;
  }

  [Serializable]
  public class TDACFinishClash : FuncResWithAddValuRes
  {
    public string racID;
    public string openID;
    public bool victory; // updated TD27 auto rec
  }



  // 식량 보급

  [Serializable]
  public class TDEclipseStart : FuncResBase
  {
    public string eclipseGrade;
    public bool autoClear;
    public string seasonOpenID;
    /// <summary>
    /// Spawn and reward use separate selector values, and the finish response echoes only
    /// selValReward.
    /// </summary>
    public int selValSpawn;
    public int selValReward;
    public int seed;
    public BattleSpawn btlSpawn;
  }

  [Serializable]
  public class TDEclipseFinish : FuncResWithAddValuRes
  {
    public string eclipseGrade;
    public string seasonOpenID;
    public int selValReward;
    public int waveCount;
  }



  // 악몽
  [Serializable]
  public class TDNightmareOpen : FuncResWithAddValuRes
  {
    public Res.RoomMgr.Nightmare nightmare;
    public bool hasRewardForLast;
  }

  [Serializable]
  public class TDNightmareStart : FuncResBase
  {
    public string openID;
    public int stage;
    public int seed;
    public BattleSpawn btlSpawn;
  }

  [Serializable]
  public class TDNightmareFinish : FuncResWithAddValuRes
  {
    public string openID;
    public int stage;
    public bool victory;
    public Res.RoomMgr.Nightmare nightmare;
  }

  [Serializable]
  public class TDNightmareSkipStages : FuncResWithAddValuRes
  {
    /// <summary>
    /// On the returned snapshot, IsSkippable is true only when skipDone is false and clearStage is
    /// 0, with both lastClearStage and lastSelVal above 0.
    /// </summary>
    public Res.RoomMgr.Nightmare nightmare;
  }

  [Serializable]
  public class TDNightmareTestResetStates : FuncResBase
  {
    public Res.RoomMgr.Nightmare nightmare;
  }
}
