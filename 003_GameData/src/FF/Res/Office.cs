/*
 * Serializable office search state made of slots. Each slot holds a main ID, an integer state, a
 * search day, unit type IDs and guids, and begin and finish times as doubles.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class Office
  {
    public Search search;

    [Serializable]
    public class Search
    {
      public List<Slot> slots;

      [Serializable]
      public class Slot
      {
        public string mainID;
        public int state;
        public int searchDay;
        public List<string> unitTypeIDs;
        public List<string> unitGuids;
        public double beginTime;
        public double finishTime;
      }
    }
  }
}
