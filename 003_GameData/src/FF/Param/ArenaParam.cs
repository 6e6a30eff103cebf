/*
 * Two serializable FuncParam types for arena queries; ArenaQueryArenaInfo adds goHash and
 * powerSaved to the openID both share.
 */
using System;

namespace FF.Param
{
  [Serializable]
  public class ArenaQueryRank : FENVOLIA.Backend.FuncParam
  {
    public string openID;
  }

  [Serializable]
  public class ArenaQueryArenaInfo : FENVOLIA.Backend.FuncParam
  {
    public string goHash;
    public string openID;
    public long powerSaved;
  }
}
