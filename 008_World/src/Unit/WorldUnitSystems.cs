/*
 * Groups the unit systems into one feature whose execution order follows the order of the Add
 * calls. Every system that queues UI stat proxies comes before CalcAndReplaceAllUIStatsSystem, so
 * proxies raised in a tick are resolved in that same tick. UpdateAccountPowerSystem comes last,
 * after the stat recalculation has queued its account power requests.
 */
using Entitas;
using World.Unit.Systems;

namespace World.Unit
{
    public sealed class WorldUnitSystems : Feature
    {
        public WorldUnitSystems(Contexts contexts)
        {
            Add(new UnitLevelUpdateSystem(contexts));
            
            Add(new PassiveEffectGenByUnitAddSystem(contexts));
            Add(new PassiveEffectGenByUnitLvSystem(contexts));
            Add(new PassiveEffectGenByUnitUpperPassiveLvSystem(contexts));
            
            Add(new PassiveEffectUpdateByUserPartyMemberChangeSystem(contexts));
            Add(new PassiveEffectUpdateByUserPartyMemberRemovedSystem(contexts));
            
            Add(new PassiveEffectUpdateByEnemyPartyMemberChangeSystem(contexts));
            
            Add(new PassiveEffectUpdateByUserRelicDisplaySystem(contexts));
            Add(new PassiveEffectUpdateByUserRelicSetSystem(contexts));
            
            Add(new PassiveEffectUpdateByUserEmbassySkillSystem(contexts));
            
            Add(new PassiveEffectUpdateByAbyssBuffChangeSystem(contexts));
            
            Add(new PassiveEffectUpdateByNightmareBuffSystem(contexts));
            
            Add(new PassiveEffectUpdateByGearSystem(contexts));
            Add(new PassiveEffectUpdateByGearUpgradeSystem(contexts));
            Add(new PassiveEffectUpdateByGearMonCardSystem(contexts));
            
            Add(new UIStatByUnitLevelSystem(contexts));
            Add(new UIStatByUnitAscendSystem(contexts));
            
            Add(new UnitActiveSkillUpdateByUnitLevelSystem(contexts));
            
            Add(new CalcAndReplaceAllUIStatsSystem(contexts));

            Add(new UpdateAccountPowerSystem(contexts));
        }
    }
}
