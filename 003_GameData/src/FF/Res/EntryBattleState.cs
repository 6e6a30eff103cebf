using System;

namespace FF.Res
{
  /// <summary>
  /// Battle state at entry. Only arena state is carried here.
  /// </summary>
  [Serializable]
  public class EntryBattleState
  {
    public EBSArena arena;
  }

  // Battle animation in list view of arena
  [Serializable]
  public class EBSArena
  {
    /// <summary>
    /// Started and finished battle IDs are tracked separately, so the list can show a fight in
    /// progress and its result.
    /// </summary>
    public string startedBattleID;
    public double startTime;
    public string finishedBattleID;
    public bool victory;
    public string oppNickname;
  }
}
