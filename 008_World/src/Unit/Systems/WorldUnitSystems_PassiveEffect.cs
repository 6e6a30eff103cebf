using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using GameEnums;

namespace World.Unit.Systems
{
    /// <summary>
    /// When a unit entity gains WorldUnit, it creates the passive effect instances for the passive
    /// skills that unit has already unlocked.
    /// </summary>
    public class PassiveEffectGenByUnitAddSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectGenByUnitAddSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldUnit.Added());

        /// <summary>
        /// Units without game data are skipped, because the skill lookup needs the unit id.
        /// </summary>
        protected override bool Filter(WorldEntity entity) => entity.hasWorldGDUnit;
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                // The unit's own hashtag passive effects are initialised even when it has no V3
                // passive skills.
                Contexts.WorldUnitHelperService.InitializeSelfUseTypeUnitHashtagPsvEffInsts(entity);

                string unitId = entity.worldGDUnit.GDUnit.id_s;
                int unitLevel = entity.worldUnitFollowLevel.Value;
                List<PassiveSkill_V3> psvV3List = Contexts.GameData.GetAvailV3PassiveSkills(unitId, unitLevel);
                if (psvV3List.Count <= 0) continue;

                // The unit itself always gets a stat update; other owners that are affected by its
                // effects are added to this list below.
                List<int> ownerIdList = new List<int> { entity.id.Value };
                foreach (var psvV3 in psvV3List)
                {
                    if (psvV3 == null) continue;

                    int openedLv = Contexts.GameData.GetPassiveSkillV3OpenLv(psvV3.skillNo_s, psvV3.skillLv_s);
                    // Skills that open above the unit's current follow level are skipped.
                    if (unitLevel < openedLv) continue;

                    foreach (var psvEff in psvV3.Effects)
                    {
                        WorldEntity[] psvEffInstArray = Contexts.WorldInstService.CreateWorldInstPassiveEffectInstForUnit(entity.id.Value, PassiveEffectParentType.NEW_PASSIVE_SKILL, psvV3.id_s, psvEff);
                        foreach (var psvEffInst in psvEffInstArray)
                        {
                            // The opened level is stored on each instance; one passive effect can
                            // produce instances for several owners.
                            psvEffInst.AddWorldPassiveEffectOpenedLv(openedLv);
                            (ownerIdList).Add(psvEffInst.worldPassiveEffectInst.OwnerEid);
                        }
                    }
                }
                
                // Duplicates are removed so that each owner is queued only once.
                ownerIdList = ownerIdList.Distinct().ToList();
                foreach (int ownerId in ownerIdList)
                {
                    Contexts.WorldUnitHelperService.AddUpdateUIStatProxy(ownerId);
                }
            }
        }
    }

    /// <summary>
    /// When the follow level changes, the unit's passive effects are rebuilt from its newly
    /// available passive skills.
    /// </summary>
    public class PassiveEffectGenByUnitLvSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectGenByUnitLvSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldUnitFollowLevel);

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldUnitFollowLevel && entity.hasWorldGDUnit;
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                // Monster-type animation units and units that cannot be owned are skipped.
                if (entity.worldGDUnit.GDUnit.IsMonsterTypeAnim() || entity.worldGDUnit.GDUnit.ownable_s == false)
                    continue;

                Contexts.WorldUnitHelperService.ResetAndCreatePsvEffForUnitByNewPassiveSkill(entity);
            }
        }
    }

    /// <summary>
    /// When the upper passive skill level changes, the passive effects that come from it are
    /// rebuilt.
    /// </summary>
    public class PassiveEffectGenByUnitUpperPassiveLvSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectGenByUnitUpperPassiveLvSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldUnitUpperPassiveSkillLevel);

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldUnitUpperPassiveSkillLevel && entity.hasWorldGDUnit;
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                Contexts.WorldUnitHelperService.ResetAndCreatePsvEffForUnitByUpperPassiveSkill(entity);
            }
        }
    }
    
    /// <summary>
    /// Handles changes to user (non-enemy) party members; WorldPartyUnitEids changes on enemy
    /// parties go to the separate enemy system.
    /// </summary>
    public class PassiveEffectUpdateByUserPartyMemberChangeSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByUserPartyMemberChangeSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldPartyUnitEids);

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldPartyUnitEids && !entity.isWorldPartyEnemy;

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                Contexts.WorldUnitHelperService.UpdatePassiveEffectByUserPartyMemberChange(entity);
            }
        }
    }
    
    /// <summary>
    /// A one-shot proxy entity: it queues stat updates for the removed units and then destroys
    /// itself.
    /// </summary>
    public class PassiveEffectUpdateByUserPartyMemberRemovedSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByUserPartyMemberRemovedSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldProxyUnitRemovedFromParty);

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldProxyUnitRemovedFromParty;

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                string partyId = entity.worldProxyUnitRemovedFromParty.PartyID;
                foreach (int eid in entity.worldProxyUnitRemovedFromParty.EidList)
                {
                    Contexts.WorldUnitHelperService.AddUpdateUIStatProxy(eid);
                }
                // The proxy is marked destroyed so that cleanup removes it and it is never
                // processed twice.
                entity.isWorldDestroyed = true;
            }
        }
    }

    /// <summary>
    /// Same trigger as the user-party system; the isWorldPartyEnemy filter is what divides the work
    /// between the two.
    /// </summary>
    public class PassiveEffectUpdateByEnemyPartyMemberChangeSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByEnemyPartyMemberChangeSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldPartyUnitEids);
        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldPartyUnitEids && entity.isWorldPartyEnemy;
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(entity);
            }
        }
    }


    /// <summary>
    /// Rebuilds all relic passive effects once per batch, no matter how many relic entities
    /// changed.
    /// </summary>
    public class PassiveEffectUpdateByUserRelicDisplaySystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByUserRelicDisplaySystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldContext.DisplayedUserRelicMatcher);
        protected override bool Filter(WorldEntity entity) =>
            entity.IsDisplayedUserRelic();
        protected override void Execute(List<WorldEntity> entities)
        {
            Contexts.WorldUnitHelperService.ResetAndCreatePsvEffByUserRelicNew();
        }
    }
    
    /// <summary>
    /// Rebuilds all relic set effects once for the whole batch of changed entities.
    /// </summary>
    public class PassiveEffectUpdateByUserRelicSetSystem : ReactiveSystem<WorldEntity>
    {
        private readonly IGroup<WorldEntity> _parties;
        
        public PassiveEffectUpdateByUserRelicSetSystem(Contexts contexts) : base(contexts.world)
        {
            _parties = Contexts.World.GetGroup(WorldMatcher.WorldPartyID);
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldRelicUserSetEffect);
        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldRelicUserSetEffect;
        protected override void Execute(List<WorldEntity> entities)
        {
            Contexts.WorldUnitHelperService.ResetAndCreatePsvEffByUserRelicSetEffectNew();
        }
    }

    /// <summary>
    /// Embassy skill effects are rebuilt separately for each changed region and skill key.
    /// </summary>
    public class PassiveEffectUpdateByUserEmbassySkillSystem : ReactiveSystem<WorldEntity>
    {
        private readonly IGroup<WorldEntity> _parties;

        public PassiveEffectUpdateByUserEmbassySkillSystem(Contexts contexts) : base(contexts.world)
        {
            _parties = Contexts.World.GetGroup(WorldMatcher.WorldPartyID);
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldEmbassySkillLevel);

        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldEmbassySkillLevel;

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Assumes that every entity with an embassy skill level also has an embassy skill
                // key.
                string region = entity.worldEmbassySkillKey.Region;
                string skill = entity.worldEmbassySkillKey.Skill;
                int level = entity.worldEmbassySkillLevel.Value;
                
                Contexts.WorldUnitHelperService.ResetAndCreatePsvEffByUserEmbassySkillNew(region, skill, level);
            }
        }
    }
    
    /// <summary>
    /// Any change to an abyss buff rebuilds all of the user's abyss effects once.
    /// </summary>
    public class PassiveEffectUpdateByAbyssBuffChangeSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByAbyssBuffChangeSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldInfiDgnAbyssBuff);
        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldInfiDgnAbyssBuff;
        protected override void Execute(List<WorldEntity> entities)
        {
            Contexts.WorldUnitHelperService.UpdateUserAbyssEffects();
        }
    }
    
    /// <summary>
    /// Triggered by a proxy flag; the user's nightmare effects are rebuilt once per batch.
    /// </summary>
    public class PassiveEffectUpdateByNightmareBuffSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByNightmareBuffSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldProxyUpdateUserNightmareBuff);
        protected override bool Filter(WorldEntity entity) =>
            entity.isWorldProxyUpdateUserNightmareBuff;
        protected override void Execute(List<WorldEntity> entities)
        {
            Contexts.WorldUnitHelperService.UpdateUserNightmareEffects();
        }
    }
    
    public partial class PassiveEffectUpdateByGearSystem : ReactiveSystem<WorldEntity>
    {
        /// <summary>
        /// No trigger is shown here; it is declared in the other part of this partial class.
        /// </summary>
        public PassiveEffectUpdateByGearSystem(Contexts contexts) : base(contexts.world)
        {
        }

        /// <summary>
        /// Only units that have all three gear parts are processed.
        /// </summary>
        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldUnitGearPartGA && entity.hasWorldUnitGearPartGB && entity.hasWorldUnitGearPartGC;
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                // Rebuilds every gear effect on the unit, then queues a stat refresh for it.
                Contexts.WorldUnitHelperService.UpdateUnitAllGearPsvEffInst(entity);
                Contexts.WorldUnitHelperService.AddUpdateUIStatProxy(entity.id.Value);
            }
        }
    }
    /// <summary>
    /// When a gear item is upgraded, its basic effects are refreshed and a stat refresh is queued
    /// for the unit that equips it.
    /// </summary>
    public class PassiveEffectUpdateByGearUpgradeSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByGearUpgradeSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldGearUpgrade);
        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldGearUpgrade;
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                // Gear that is not equipped (empty unit guid) is skipped.
                if (string.IsNullOrEmpty(entity.worldGearUnitGuid.Value))
                    continue;

                Contexts.WorldUnitHelperService.UpdateGearBasicPsvEffInst(entity);
                WorldEntity unitEntity = Contexts.World.GetEntityWithWorldUnitGuid(entity.worldGearUnitGuid.Value);
                // The owning unit may not be loaded, so the stat refresh is only queued when it
                // exists.
                if (unitEntity != null)
                {
                    Contexts.WorldUnitHelperService.AddUpdateUIStatProxy(unitEntity.id.Value);    
                }
            }
        }
    }
    /// <summary>
    /// When the monster card on a gear item changes, all gear effects of the equipping unit are
    /// rebuilt.
    /// </summary>
    public class PassiveEffectUpdateByGearMonCardSystem : ReactiveSystem<WorldEntity>
    {
        public PassiveEffectUpdateByGearMonCardSystem(Contexts contexts) : base(contexts.world)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) =>
            context.CreateCollector(WorldMatcher.WorldGearMCItemID);
        protected override bool Filter(WorldEntity entity) =>
            entity.hasWorldGearMCItemID;
        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity entity in entities)
            {
                // Unequipped gear affects no unit, so it is skipped.
                if (string.IsNullOrEmpty(entity.worldGearUnitGuid.Value))
                    continue;
                
                WorldEntity unitEntity = Contexts.World.GetEntityWithWorldUnitGuid(entity.worldGearUnitGuid.Value);
                if (unitEntity != null)
                {
                    Contexts.WorldUnitHelperService.UpdateUnitAllGearPsvEffInst(unitEntity);
                    Contexts.WorldUnitHelperService.AddUpdateUIStatProxy(unitEntity.id.Value);    
                }
                
            }
        }
    }
}
