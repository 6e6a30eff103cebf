using static FF.Res.ContOpen;
using GameData;
using GameData.JsonObject;
using GameEnums;

namespace World.Badge
{
    /// <summary>
    /// Counts storybooks whose group is complete but still NotRead.
    /// </summary>
    public class ContBadgeManagerAsmtStorybook : ContBadgeManager
    {
        public ContBadgeManagerAsmtStorybook() : base()
        {
            // 故事书库 immediately
            AddTargetID("c#asmt#storybook_lib#done");
            // 故事书 コモン immediately
            AddTargetID("c#asmt#storybook#general#done");
            // 故事書 キャラクター immediately
            AddTargetID("c#asmt#storybook#character#done");
            // 故事書 シナジー immediately
            AddTargetID("c#asmt#storybook#synergy#done");
            // 故事書 ニュービー immediately
            AddTargetID("c#asmt#storybook#newbie#done");
            // 故事書 エリアパス immediately
            AddTargetID("c#asmt#storybook#areapass#done");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            // All six keys share one scan. They differ only in the category filter below.
            if (targetID == "c#asmt#storybook_lib#done"
                || targetID == "c#asmt#storybook#general#done"
                || targetID == "c#asmt#storybook#character#done"
                || targetID == "c#asmt#storybook#synergy#done"
                || targetID == "c#asmt#storybook#newbie#done"
                || targetID == "c#asmt#storybook#areapass#done")
            {
                foreach (var achiGroup in Contexts.GameData.AsmtHelper.AchieveGroups)
                    if (achiGroup.type == GameEnums.AsmtType.storybook)
                    {
                        var achiGroupE = Contexts.World.GetAchieveCompleteEntity(achiGroup.groupID);
                        if (achiGroupE.hasWorldAchieveAsmtState && achiGroupE.worldAchieveAsmtState.AsmtState == GameEnums.AsmtState.done)
                        {
                            var storyBookE = Contexts.World.GetStoryBookEntity(achiGroup.groupID);
                            if (storyBookE.worldStoryBookState.Value == StoryBookState.NotRead)
                            {
                                string category = Contexts.GameData.Get<StoryBook>(storyBookE.worldStoryBookID.Value).category;
                                // The library key counts only general and character books, and
                                // only once the Library building is open.
                                if (targetID == "c#asmt#storybook_lib#done")
                                {
                                    // 故事书lib
                                    if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.village_library.ToString()) && (category == "general" || category == "character"))
                                        ++contNum;
                                }
                                else if (targetID == $"c#asmt#storybook#{category}#done")
                                {
                                    ++contNum;
                                }
                            }
                        }
                    }
            }
            else
                HandleTargetIDMissingError(targetID);
        }
    }
}
