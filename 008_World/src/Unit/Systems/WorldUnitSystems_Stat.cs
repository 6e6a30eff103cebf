/*
 * Turns unit level and data changes into UI stat proxies, then resolves each proxy by
 * recalculating the unit's UI stats for the party it names. For user-owned units recalculated in
 * the "Default" party, it also marks default power dirty and maintains the per family and faction
 * base-unit record. An account power update is queued when that record is set, refreshed or handed
 * off for re-selection.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;

namespace World.Unit.Systems
{
    public class UIStatByUnitLevelSystem : ReactiveSystem<WorldEntity>
    {
        public UIStatByUnitLevelSystem(Contexts contexts) : base(contexts.world)
        {
        }

        /// <summary>
        /// AllOf fires when either component is added or replaced while both are present, so a
        /// level change on a unit with a guid queues one proxy.
        /// </summary>
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.AllOf(WorldMatcher.WorldUnitGuid, WorldMatcher.WorldUnitFollowLevel));

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldUnitGuid && entity.hasWorldUnitFollowLevel;

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                Contexts.WorldUnitHelperService.AddUpdateUIStatProxy(entity.id.Value);
            }
        }
    }


    public class UIStatByUnitAscendSystem : ReactiveSystem<WorldEntity>
    {
        public UIStatByUnitAscendSystem(Contexts contexts) : base(contexts.world)
        {
        }

        /// <summary>
        /// Collects whenever a unit's data component is added or replaced, meaning the unit now
        /// points at different data.
        /// </summary>
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldGDUnit);

        protected override bool Filter(WorldEntity entity) =>
            entity.isWorldUnit && entity.hasWorldGDUnit;

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                Contexts.WorldUnitHelperService.AddUpdateUIStatProxy(entity.id.Value);
            }
        }
    }


    /// <summary>
    /// Each collected entity is a proxy carrying a unit id and a party id, not the unit itself.
    /// </summary>
    public class CalcAndReplaceAllUIStatsSystem : ReactiveSystem<WorldEntity>
    {
        public CalcAndReplaceAllUIStatsSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldProxyUpdateUIStat);

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldProxyUpdateUIStat;

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                WorldEntity unitE =
                    Contexts.World.GetEntityWithId(entity.worldProxyUpdateUIStat.UnitEid);

                // The unit may have been removed or flagged destroyed since the proxy was queued;
                // such proxies are skipped.
                if (unitE == null || unitE.isWorldDestroyed)
                {
                    continue;
                }
                string partyID = entity.worldProxyUpdateUIStat.PartyID;
                Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStats(unitE, partyID);
                
                // Only the "Default" party feeds account power; any other party id stops after the
                // stat recalculation.
                if (partyID == "Default" && unitE.isWorldUserOwned)
                {
                    unitE.isWorldUnitDefaultPowerUpdateDirty = true;
                    string family = unitE.worldGDUnit.GDUnit.family_s;
                    GameEnums.Faction faction = unitE.worldGDUnit.GDUnit.Faction;
                    int unitLv = Contexts.WorldUnitHelperService.GetInnerLevel(unitE);
                    
                    Dictionary<string, Dictionary<GameEnums.Faction, Tuple<int,int>>> defaultUnits = Contexts.World.worldUnitDefaultPowerBaseUnits.Data;
                    // The family and faction keys must already exist in the map. A null tuple
                    // means nothing is recorded yet, so this unit becomes the base, e.g. (12, 40).
                    Tuple<int, int> baseUnitInfo = defaultUnits[family][faction];
                    if (baseUnitInfo == null)
                    {
                        defaultUnits[family][faction] = new Tuple<int, int>(unitE.id.Value, unitLv);
                        Contexts.WorldUnitHelperService.AddUpdateAccountPowerProxy();
                    }
                    else
                    {
                        WorldEntity otherG = Contexts.World.GetEntityWithId(baseUnitInfo.Item1);
                        // The recorded base is this unit. If its inner level fell below the stored
                        // one, re-selection goes to the helper; at an equal or higher level the
                        // record is refreshed.
                        if(unitE == otherG)
                        {
                            if (unitLv < baseUnitInfo.Item2)
                            {
                                Contexts.WorldUnitHelperService.UpdateDefaultPowerBaseUnit(family, faction);
                            }
                            else
                            {
                                defaultUnits[family][faction] = new Tuple<int, int>(unitE.id.Value, unitLv);
                            }
                            Contexts.WorldUnitHelperService.AddUpdateAccountPowerProxy();
                        }
                        //상대가 기본 스탯 기준 무기를 가진 대상이고 그 무기의 레벨이 자신보다 낮을 때
                        else if (unitLv > Contexts.WorldUnitHelperService.GetInnerLevel(otherG))
                        {
                            // A different holder is replaced only by a strictly higher inner
                            // level, measured against the holder's current level. Otherwise no
                            // update is queued.
                            defaultUnits[family][faction] = new Tuple<int, int>(unitE.id.Value, unitLv);
                            Contexts.WorldUnitHelperService.AddUpdateAccountPowerProxy();
                        }
                    }
                }
            }
        }
    }
}
