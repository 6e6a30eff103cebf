/*
 * Logs one hit in the battle log. It adds the damage, the target's remaining HP and shield, and
 * two flags to the shared entry fields, then builds readable Korean text from them on demand.
 */
namespace Battle.Logger            {
    [Battle]
    public class DamageComponent    : DataInstComponent
    {
        public long Damage;
        public long RemainTargetHP;
        public long RemainTargetShield;
        public bool IsCritical;
        /// <summary>
        /// When true, this overrides the AttackerUnit lookup in GetText, so the text shows the
        /// curse-damage label.
        /// </summary>
        public bool DamageByCurse;

        /// <summary>
        /// Builds three lines. The first names the target by family name, then adds a monster
        /// marker or its skin name. The second shows damage and remaining HP, and adds the shield
        /// only when it is above zero. The third names the source: curse first, then the global
        /// skill label when AttackerUnit is null, otherwise the unit's name. Example: Damage 120,
        /// RemainTargetHP 380 and RemainTargetShield 0 give a middle line with 120 and 380 and no
        /// shield part. TargetUnit is read without a null check, so it must be set.
        /// </summary>
        public override string GetText()
        {
            return "피격자: " + Contexts.Meta.TextService.Get(TargetUnit.FamilyNameTextID)
                + (TargetUnit.IsMonsterTypeAnim() ? "(몬스터)" : " " + Contexts.Meta.TextService.Get(TargetUnit.SkinNameTextID))
                + $" \n피격 데미지 {Damage} | 남은 체력 {RemainTargetHP}"
                + (RemainTargetShield > 0 ? $" | 남은 실드 {RemainTargetShield}" : "")
                + "\n공격자: "
                + (DamageByCurse ? "저주 피해"
                : AttackerUnit == null ? "글로벌 스킬"
                : Contexts.Meta.TextService.Get(AttackerUnit.FamilyNameTextID) 
                    + (AttackerUnit.IsMonsterTypeAnim() ? "(몬스터)" : " " + Contexts.Meta.TextService.Get(AttackerUnit.SkinNameTextID)));
        }
    }
}
