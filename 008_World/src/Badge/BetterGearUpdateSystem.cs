/*
 * Flags, for each gear part of a unit, whether a better spare piece of cold gear is available for
 * it. Execute splits into two passes. Units that were collected themselves are checked against the
 * cold-gear list for their own specialty. If any collected entity carries an armory cold-gear
 * count, every user-owned unit is rechecked instead. That recheck loads the TNK, FLEX and Ranged
 * lists once and reuses them for all units. UpdateBetterEquipState does the per-part work by
 * asking GetBestReplaceableGearEntityForUnit for a candidate.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Types;

namespace World.Badge
{
    public class BetterGearUpdateSystem : ReactiveSystem<WorldEntity>
    {
        public BetterGearUpdateSystem(Contexts contexts) : base(contexts.world)
        {
        }

        /// <summary>
        /// Collects entities on being added to any one of four groups: unit guid, armory cold-gear
        /// count, new-conf flag and gear upgrade. Entitas re-adds an entity to a group when one of
        /// its components is replaced, so such replacements are caught too.
        /// </summary>
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return new Collector<WorldEntity>(
                new IGroup<WorldEntity>[]{
                    context.GetGroup(WorldMatcher.WorldUnitGuid),
                    context.GetGroup(WorldMatcher.WorldArmoryColdGearCount),
                    context.GetGroup(WorldMatcher.WorldConfNewAdded),
                    context.GetGroup(WorldMatcher.WorldGearUpgrade)
                },
                new GroupEvent[]{ GroupEvent.Added, GroupEvent.Added, GroupEvent.Added, GroupEvent.Added }
            );
        }

        /// <summary>
        /// An entity raised only by the new-conf or gear-upgrade group passes only if it also has a
        /// unit guid or a cold-gear count. Anything else is dropped here.
        /// </summary>
        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUnitGuid || entity.hasWorldArmoryColdGearCount;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // A single cold-gear-count entity is enough to set this. The full recheck then runs
            // once after the loop, however many such entities arrived.
            bool isUpdateAll = false;
            foreach (var e in entities)
            {
                if (e.hasWorldUnitGuid)
                {
                    // Needs the unit to have a GD unit, because its specialty picks which
                    // cold-gear list is used.
                    List<WorldEntity> coldGearEs = Contexts.World.GetColdGearEsForSpecialty(e.worldGDUnit.GDUnit.Specialty);
                    UpdateBetterEquipState(e, coldGearEs);
                }
                if (e.hasWorldArmoryColdGearCount && !isUpdateAll)
                {
                    isUpdateAll = true;
                }
            }
            // The three lists are fetched once here instead of once per unit. A unit handled in
            // the loop above is checked a second time here.
            if(isUpdateAll)
            {
                List<WorldEntity> coldGearEsForTank = Contexts.World.GetColdGearEsForSpecialty(GameEnums.Specialty.TNK);
                List<WorldEntity> coldGearEsForDelear = Contexts.World.GetColdGearEsForSpecialty(GameEnums.Specialty.FLEX);
                List<WorldEntity> coldGearEsForGunner = Contexts.World.GetColdGearEsForSpecialty(GameEnums.Specialty.Ranged);
                foreach (var e in Contexts.World.GetGroup(WorldMatcher.AllOf(
                    WorldMatcher.WorldUserOwned, WorldMatcher.WorldGDUnit, WorldMatcher.WorldUnitGuid)))
                {
                    if (!e.isWorldUserOwned)
                        continue;
                    switch (e.worldGDUnit.GDUnit.Specialty)
                    {
                        case GameEnums.Specialty.TNK:
                            UpdateBetterEquipState(e, coldGearEsForTank);
                            break;
                        case GameEnums.Specialty.FLEX:
                            UpdateBetterEquipState(e, coldGearEsForDelear);
                            break;
                        case GameEnums.Specialty.Ranged:
                            UpdateBetterEquipState(e, coldGearEsForGunner);
                            break;
                        // Owned units with any specialty other than these three stop the whole
                        // pass with an exception.
                        default:
                            throw new FFException(string.Format("undefined specialty {0}", e.worldGDUnit.GDUnit.Specialty));
                    }
                }
            }
        }

        /// <summary>
        /// Walks every value of the GearPart enum. A part is marked better-available exactly when a
        /// replaceable cold-gear ID comes back for it, and marked false when the lookup returns
        /// null.
        /// </summary>
        private void UpdateBetterEquipState(WorldEntity unitE, List<WorldEntity> coldGearEs)
        {
            foreach (GameEnums.GearPart part in Enum.GetValues(typeof(GameEnums.GearPart)))
            {
                ColdGearID cGId = unitE.GetBestReplaceableGearEntityForUnit(part, coldGearEs);
                unitE.SetUnitGearBetterAvail(part, cGId != null);
            }
        }
    }
}
