/*
 * Response listing unit snapshots, each with a name and a creation date stored as a double.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class SnapshotListUnitSnap : FuncResBase
  {
    public List<CliInfo> unitSnaps;

    [Serializable]
    public class CliInfo
    {
      public string name;
      public double createDate;
    }
  }
}
