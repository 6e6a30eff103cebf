/*
 * Groups fourteen battle systems, fifteen in one named battle, into one Entitas feature that runs
 * them in the order they are added. Timer, hit-count and skill-driven aggro and AI-type changes
 * come first, then aggro selection and lock, then unit and sub-unit speed, and steering comes
 * last.
 */
namespace Battle
{
    public class AggroSystems : Feature
    {
        public AggroSystems(BattleContext battleContext)
        {
            Add(new Systems.TimerAggroChangeByTimeSystem(battleContext));
            Add(new Systems.MoveTargetSelectionSystem(battleContext));
            Add(new Systems.AITypeChangeBySkillTriggerSystem(battleContext));
            Add(new Systems.AITypeChangeBySkillForbiddenSystem(battleContext));
            Add(new Systems.AggroChangeByHitCountSystem(battleContext));
            Add(new Systems.AggroChangeByTimeSystem(battleContext));
            Add(new Systems.AggroSelectionSystem(battleContext));
            Add(new Systems.AggroLockSystem(battleContext));
            Add(new Systems.UnitSpeedSystem(battleContext));
            // The extra system is added only when the battle name matches this exact string. Its
            // place between the speed systems keeps it after unit speed and before slot-point
            // speed.
            if (battleContext.battleName.Value == "IncidentEssenceBattle")
                Add(new Systems.IncidentEssenceBattleMeleeUnitStopSystem(battleContext));

            Add(new Systems.UnitSlotPointMoveSpeedSystem(battleContext));
            Add(new Systems.SubUnitDOPESpeedSystem(battleContext));
            Add(new Systems.SubUnitDOPESlotPointMoveSpeedSystem(battleContext));
            Add(new Systems.UnitSteeringSystem(battleContext));
            Add(new Systems.SubUnitDOPESteeringSystem(battleContext));
        }
    }
}
