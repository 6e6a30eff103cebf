/*
 * Base for badge counters. Each subclass registers the target IDs it answers for, and CalcContNum
 * adds that target's pending count to a running total the caller supplies. SetDirtyTargetIDs
 * passes every registered ID to the world context as dirty, so the target set has to be filled in
 * the constructor before that call. GetContOpenPlayableCount is a shared helper that counts active
 * content openings which can still be played.
 */
using FF;
using FF.GameOpera.JsonObject;
using FF.World;
using GameData;
using Start.ContOpen;
using System;
using System.Collections.Generic;
using System.Linq;
using World.ContOpen;

namespace World.Badge
{
    public abstract class ContBadgeManager
    {

        /// <summary>
        /// The set is a HashSet, so registering the same ID twice keeps only one entry.
        /// </summary>
        public HashSet<string> TargetIDs { get; }
        #region 构造函数
        protected void AddTargetID(string targetID)
        {
            TargetIDs.Add(targetID);
        }
        protected ContBadgeManager()
        {
            TargetIDs = new HashSet<string>();
        }
        #endregion

        /// <summary>
        /// Marks every registered target for badge recomputation; IDs added after a call are not
        /// marked by that call.
        /// </summary>
        public void SetDirtyTargetIDs()
        {
            foreach (var targetID in TargetIDs)
            {
                Contexts.World.SetContBadgeDirty(targetID);
            }
        }

        /// <summary>
        /// Overrides add to contNum instead of assigning it. The caller therefore sets the starting
        /// value and can sum several targets into one total.
        /// </summary>
        public virtual void CalcContNum(string targetID, ref int contNum)
        {
            return;
        }

        protected void HandleTargetIDMissingError(string targetID)
        {
        }

        /// <summary>
        /// Counts content-open instances of the given feature that pass filterContOpen, are in the
        /// Active time state, and can still be played once playCountAdded is added to the recorded
        /// play count. Null filters accept every entity.
        /// </summary>
        protected int GetContOpenPlayableCount(ContOpenFeat feature, int playCountAdded = 0, Predicate<StartEntity> filterContOpen = null, Predicate<StartEntity> filterCOInstE = null)
        {
            int count = 0;
            foreach (var entity in Contexts.Start.GetGroup(StartMatcher.StartContOpenFeatInstKey).GetEntities().ToList().FindAll(e => e.ContOpen.Feature == feature))
            {
                var contOpen = entity.ContOpen;
                if (filterContOpen == null || filterContOpen(entity))
                {
                    var loopIdx = entity.startContOpenTimeState;
                    if (loopIdx.TimeState == TimeState.Active)
                    {
                        // The world-side instance ID combines feature, instance ID and current
                        // loop index, so each loop of a repeating opening keeps its own play
                        // count.
                        var coInstID = ContOpenBase.OpenIDFor(contOpen.Feature, contOpen.instID, loopIdx.LoopIdx);
                        var coInstEntity = Contexts.World.GetCOInstEntity(coInstID);
                        if (filterCOInstE == null || filterCOInstE(entity))
                        {
                            if (contOpen.CanPlayMore(coInstEntity.worldContOpenPlayCount.Value, playCountAdded))
                            {
                                ++count;
                            }
                        }
                    }
                }
            }
            return count;
        }
    }
}
