/*
 * Response listing snapshots, each with a name and a creation date stored as a double.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class SnapshotListSnapshot : FuncResBase
  {
    public List<CliInfo> snapshots;

    [Serializable]
    public class CliInfo
    {
      public string name;
      public double createDate;
    }
  }
}
