using System.Collections.Generic;
using FFEntitasBase._FFCore;
using GameData;
using static Views.SpineInfo;

namespace Battle
{
    /// <summary>
    /// Active skill for CARAWAY type C. It deals no damage itself and only reschedules the owner's
    /// attack sequence from Spine event timing.
    /// </summary>
    public class ActiveSkillSystem_CARAWAY_TYPE_C : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_CARAWAY_TYPE_C(BattleContext battleContext) : base(battleContext, "CARAWAY_TYPE_C_SKILL")
        {
        }
        
        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);
            foreach(var ownerE in entities)
            {
                if (!ownerE.isBattleDestroyed) continue;
                var skillOwnerE = _battleContext.GetEntityWithId(ownerE.battleActiveSkillTriggered.OwnerEID);
                if (!IsOwnerValid(skillOwnerE)) continue;
                
                // This is the gap between the "contract" Spine event and the type C skill event.
                // For example, 1.5 s minus 0.9 s gives 0.6 s before the next attack step.
                float skillContractTimeDiff = skillOwnerE.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.Folder, "contract").EventTime - skillOwnerE.battleUnitPropertySpineInfo.Value.SkillTypeCEventTime;
                skillOwnerE.ReplaceBattleUnitAttackSequence(0, skillContractTimeDiff);
            }
        }
    }
}
