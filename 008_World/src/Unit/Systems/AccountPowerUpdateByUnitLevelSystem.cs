/*
 * Keeps, for each family and faction, a record of the user-owned unit with the highest inner
 * level, stored as an entity-id and level tuple in the world's default-power base-unit map. It
 * reacts to follow-level changes on units. Whenever it sets, replaces or hands off that record for
 * re-selection, it marks a unit dirty for default power and queues an account power update through
 * the helper service.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace World.Unit.Systems
{
    public class AccountPowerUpdateByUnitLevelSystem : ReactiveSystem<WorldEntity>
    {
        public AccountPowerUpdateByUnitLevelSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldUnitFollowLevel);

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldUnitFollowLevel && entity.isWorldUnit;

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                if (entity.isWorldUserOwned)
                {
                    string family = entity.worldGDUnit.GDUnit.family_s;
                    Faction faction = entity.worldGDUnit.GDUnit.Faction;
                    // The inner level, not the raw follow level, is what gets stored and compared
                    // against the record.
                    int unitLv = Contexts.WorldUnitHelperService.GetInnerLevel(entity);

                    var defaultUnits = Contexts.World.worldUnitDefaultPowerBaseUnits.Data;
                    // Both indexers need the family and faction keys to exist already, since a
                    // missing dictionary key throws. A null tuple means no base unit is recorded
                    // yet, so this unit becomes it.
                    var baseUnitInfo = defaultUnits[family][faction];
                    if (baseUnitInfo == null)
                    {
                        defaultUnits[family][faction] =
                            new System.Tuple<int, int>(entity.id.Value, unitLv);
                        entity.isWorldUnitDefaultPowerUpdateDirty = true;
                        Contexts.WorldUnitHelperService.AddUpdateAccountPowerProxy();
                    }
                    else
                    {
                        WorldEntity otherG = Contexts.World.GetEntityWithId(baseUnitInfo.Item1);
                        // The changed unit is itself the recorded base unit. If its level dropped
                        // (e.g. recorded 40, now 35), choosing a new base is left to
                        // UpdateDefaultPowerBaseUnit. Otherwise the record keeps it with the new
                        // level.
                        if (entity == otherG)
                        {
                            if (unitLv < baseUnitInfo.Item2)
                            {
                                Contexts.WorldUnitHelperService.UpdateDefaultPowerBaseUnit(family, faction);
                            }
                            else
                            {
                                // 갱신 필요
                                defaultUnits[family][faction] =
                                    new System.Tuple<int, int>(entity.id.Value, unitLv);
                                otherG.isWorldUnitDefaultPowerUpdateDirty = true;
                            }
                            Contexts.WorldUnitHelperService.AddUpdateAccountPowerProxy();
                        }
                        //상대가 기본 스탯 기준 무기를 가진 대상이고 그 무기의 레벨이 자신보다 낮을 때
                        else if (unitLv > Contexts.WorldUnitHelperService.GetInnerLevel(otherG))
                        {
                            // Another unit holds the record, and this one takes it only with a
                            // strictly higher level. The comparison uses the holder's current
                            // inner level, not the stored one: 45 against 40 replaces, 40 against
                            // 40 keeps the holder.
                            defaultUnits[family][faction] =
                                new System.Tuple<int, int>(entity.id.Value, unitLv);
                            entity.isWorldUnitDefaultPowerUpdateDirty = true;
                            Contexts.WorldUnitHelperService.AddUpdateAccountPowerProxy();
                        }
                    }
                }
            }
        }
    }
}
