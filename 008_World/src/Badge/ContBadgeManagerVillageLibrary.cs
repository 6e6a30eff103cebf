using System;
using GameEnums;
using GameData.JsonObject;
using FF.Res;

namespace World.Badge
{
    /// <summary>
    /// Counts story books that are in the Complete state, either across all books or within one
    /// category.
    /// </summary>
    public class ContBadgeManagerVillageLibrary : ContBadgeManager
    {
        public ContBadgeManagerVillageLibrary()
        {
            AddTargetID("c#book#unlock#ready");
            AddTargetID("c#book#unlock#ready#general");
            AddTargetID("c#book#unlock#ready#character");
            AddTargetID("c#book#unlock#ready#synergy");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);
            switch (targetID)
            {
                // The all-books badge counts every category, so its value is at least the sum of
                // the three category badges.
                case "c#book#unlock#ready":
                    // While the Library is closed, every book badge stays at zero.
                    if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.village_library.ToString()) == false)
                        break;
                    foreach (StoryBook storyBook in Contexts.GameData.GetList<StoryBook>())
                    {
                        // Every book in the game data is assumed to have a story book entity with
                        // a state. The result is used without any null check.
                        WorldStoryBookEntity ent = Contexts.World.GetStoryBookEntity(storyBook.id);
                        if (ent.worldStoryBookState.Value == StoryBookState.Complete)
                        {
                            contNum++;
                        }
                    }
                    break;
                case "c#book#unlock#ready#general":
                    if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.village_library.ToString()) == false)
                        break;
                    foreach (StoryBook storyBook in Contexts.GameData.GetList<StoryBook>())
                    {
                        // Category names are compared with exact, case-sensitive matching.
                        if (string.Equals(storyBook.category, "general"))
                        {
                            WorldStoryBookEntity ent = Contexts.World.GetStoryBookEntity(storyBook.id);
                            if (ent.worldStoryBookState.Value == StoryBookState.Complete)
                            {
                                contNum++;
                            }
                        }
                    }
                    break;
                case "c#book#unlock#ready#character":
                    if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.village_library.ToString()) == false)
                        break;
                    foreach (StoryBook storyBook in Contexts.GameData.GetList<StoryBook>())
                    {
                        if (string.Equals(storyBook.category, "character"))
                        {
                            WorldStoryBookEntity ent = Contexts.World.GetStoryBookEntity(storyBook.id);
                            if (ent.worldStoryBookState.Value == StoryBookState.Complete)
                            {
                                contNum++;
                            }
                        }
                    }
                    break;
                case "c#book#unlock#ready#synergy":
                    if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.village_library.ToString()) == false)
                        break;
                    foreach (StoryBook storyBook in Contexts.GameData.GetList<StoryBook>())
                    {
                        if (string.Equals(storyBook.category, "synergy"))
                        {
                            WorldStoryBookEntity ent = Contexts.World.GetStoryBookEntity(storyBook.id);
                            if (ent.worldStoryBookState.Value == StoryBookState.Complete)
                            {
                                contNum++;
                            }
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
