/*
 * Describes one pending hit: obscured AD and AP amounts, the team and unit id on the dealing side,
 * the target entity id, and an obscured critical flag. No event is generated, so nothing listens
 * to it directly.
 */
using System.Numerics;

namespace Battle.Proxy                 {
    [Battle]
    public sealed class DamageComponent    : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong AttackDamage;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong AbilityPower;

        public GameEnums.TeamType  AttackerUnitTeam;
        public string              AttackerUnitID;
        public int                 TargetEID;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool         IsCritical;
    }
}
