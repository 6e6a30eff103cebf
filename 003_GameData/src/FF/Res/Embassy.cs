/*
 * Serializable embassy growth state holding per-region points, levels and follower slots, plus
 * per-region skill levels. LvSync keeps a lead and an ordered list of Follow slots. A slot whose
 * guid is null or empty counts as empty. The helpers search that list and treat a null list as
 * having no slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FF.Res
{
  [Serializable]
  public class Embassy
  {
    public List<RegionGrowth> regions;
    public List<SkillGrowth> skills;

    [Serializable]
    public class RegionGrowth
    {
      public string regionID;
      public int point;
      public int level;
      public LvSync lvSync;

      [Serializable]
      public class LvSync
      {
        public string lead;
        public List<Follow> follows;

        public int GetUnitFollowIdx(string unitGuid)
        {
          // A null follows list yields -1 through ??. Otherwise the result is the first slot whose
          // guid equals unitGuid; for example [A, "", B] searched for B gives 2.
          return this.follows?.FindIndex(e => e.guid == unitGuid) ?? -1;
        }

        public bool IsUnitInFollow(string unitGuid)
        {
          return this.GetUnitFollowIdx(unitGuid) >= 0;
        }

        public int GetFirstEmptySlot()
        {
          if (this.follows == null) return 0;
          int idx = this.follows.FindIndex(e => string.IsNullOrEmpty(e.guid));
          // When no slot is empty, the result is Count, one past the end; for example, three
          // filled slots give 3.
          if (idx < 0) return this.follows.Count;
          else return idx;
        }

        public int GetFirstEmptyAvailSlot(double currTime)
        {
          if (this.follows == null) return 0;
          // A slot must also satisfy currTime >= availTime, so an empty slot with availTime 100 is
          // skipped at currTime 90.
          int idx = this.follows.FindIndex(e => string.IsNullOrEmpty(e.guid) && (currTime >= e.availTime));
          if (idx < 0) return this.follows.Count;
          else return idx;
        }

        public int GetFollowUnitCount()
        {
          if (this.follows == null) return 0;
          return this.follows.Count(e => !string.IsNullOrEmpty(e.guid));
        }

        [Serializable]
        public class Follow
        {
          public string guid;
          public double availTime;
        }
      }
    }

    [Serializable]
    public class SkillGrowth
    {
      public string key;
      public string regionID;
      public string skillID;
      public int level;
    }
  }
}
