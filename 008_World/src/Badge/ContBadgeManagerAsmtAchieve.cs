/*
 * Counts achievement groups in the done state for three achievement kinds: regular, special and
 * newbie. Each target walks every achievement group in game data and keeps the groups of its kind
 * that the world reports as unlocked. It adds one for each such group whose complete entity
 * carries a done assessment state.
 */
using GameData;

namespace World.Badge
{
    public class ContBadgeManagerAsmtAchieve : ContBadgeManager
    {
        public ContBadgeManagerAsmtAchieve() : base()
        {
            // 成就 immediately
            AddTargetID("c#asmt#achieve#done");
            // 特殊成就 immediately
            AddTargetID("c#asmt#featachi#done");
            // 新兵成就 immediately
            AddTargetID("c#asmt#nbachi#done");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            switch (targetID)
            {
                // Groups that are locked or have no state component add nothing.
                case "c#asmt#achieve#done":
                    {
                        foreach (var achiGroup in Contexts.GameData.AsmtHelper.AchieveGroups)
                            if (achiGroup.type == GameEnums.AsmtType.achieve && Contexts.World.IsAchieveGroupUnlocked(achiGroup.groupID))
                            {
                                var achiGroupE = Contexts.World.GetAchieveCompleteEntity(achiGroup.groupID);
                                // The has-check comes first because the state component may be
                                // absent from the entity.
                                if (achiGroupE.hasWorldAchieveAsmtState && achiGroupE.worldAchieveAsmtState.AsmtState == GameEnums.AsmtState.done)
                                    ++contNum;
                            }
                    }
                    break;
                // Same rule as the regular case, restricted to SPAchievement groups.
                case "c#asmt#featachi#done":
                    {
                        foreach (var achiGroup in Contexts.GameData.AsmtHelper.AchieveGroups)
                            if (achiGroup.type == GameEnums.AsmtType.SPAchievement && Contexts.World.IsAchieveGroupUnlocked(achiGroup.groupID))
                            {
                                var achiGroupE = Contexts.World.GetAchieveCompleteEntity(achiGroup.groupID);
                                if (achiGroupE.hasWorldAchieveAsmtState && achiGroupE.worldAchieveAsmtState.AsmtState == GameEnums.AsmtState.done)
                                    ++contNum;
                            }
                    }
                    break;
                // Same rule again for nbachi groups; the three cases differ only in the type
                // compared.
                case "c#asmt#nbachi#done":
                    {
                        foreach (var achiGroup in Contexts.GameData.AsmtHelper.AchieveGroups)
                            if (achiGroup.type == GameEnums.AsmtType.nbachi && Contexts.World.IsAchieveGroupUnlocked(achiGroup.groupID))
                            {
                                var achiGroupE = Contexts.World.GetAchieveCompleteEntity(achiGroup.groupID);
                                if (achiGroupE.hasWorldAchieveAsmtState && achiGroupE.worldAchieveAsmtState.AsmtState == GameEnums.AsmtState.done)
                                    ++contNum;
                            }
                    }
                    break;
                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }
    }
}
