/*
 * Logs one missed hit. It adds no fields and overrides only the text, using the shared target and
 * AttackerUnit data.
 */
namespace Battle.Logger            {
    [Battle]
    public class MissComponent    : DataInstComponent
    {
        /// <summary>
        /// Starts with a missed-attack header, then follows the same naming rules as the dodge
        /// entry. The target gets a monster marker or skin name, and a null AttackerUnit reads as
        /// the global skill label. The interpolated header has no placeholders.
        /// </summary>
        public override string GetText()
        {
            return $"<공격 빗나감>\n피격자: " + Contexts.Meta.TextService.Get(TargetUnit.FamilyNameTextID)
                                    + (TargetUnit.IsMonsterTypeAnim() ? "(몬스터)" : " " + Contexts.Meta.TextService.Get(TargetUnit.SkinNameTextID))
                                    + "\n공격자: "
                                    + (AttackerUnit == null ? "글로벌 스킬"
                                    : Contexts.Meta.TextService.Get(AttackerUnit.FamilyNameTextID)
                                    + (AttackerUnit.IsMonsterTypeAnim() ? "(몬스터)" : " " + Contexts.Meta.TextService.Get(AttackerUnit.SkinNameTextID)));
        }
    }
}
