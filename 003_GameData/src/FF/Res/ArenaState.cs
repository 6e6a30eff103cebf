/*
 * Serializable arena state holding a nested MatchState, which stores the last match time as a
 * double.
 */
using System;

namespace FF.Res
{
  [Serializable]
  public class ArenaState
  {
    public MatchState matchState;

    [Serializable]
    public class MatchState
    {
      public double lastMatchTime;
    }
  }
}
