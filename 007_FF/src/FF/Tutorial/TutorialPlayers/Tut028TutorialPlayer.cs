/*
 * Ready when gear_upgrade is unlocked, the unit detail window is visible on its gear tab, and the
 * shown unit wears a gear of grade value 40 or more. The window is found by its path under the UI
 * root, so it depends on that hierarchy. Always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using System.Collections.Generic;
    using UI.Unit;

    public class Tut028TutorialPlayer : M1TutorialPlayer
    {
        public Tut028TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (!_toolkit.GetWorldContext().IsUnlocked("gear_upgrade"))
            {
                return false;
            }

            if (!_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<UnitDetailInfo>())
            {
                return false;
            }

            UnitDetailInfo unitDetailInfoUI = _toolkit.GetUIRoot().transform.Find("BattleSceneUI/MenuWinBase/UnitDetailInfo")
                .GetComponent<UnitDetailInfo>();

            if (unitDetailInfoUI.ActiveTabType != UnitDetailInfo.TabType.Gear)
            {
                return false;
            }

            var unit = _toolkit.GetWorldContext().GetEntityWithId(unitDetailInfoUI.GetUnitEid());
            // The three gear slots of the shown unit are checked in this order.
            var equipedGearCheckIndexes = new List<string>
            {
                unit.worldUnitGearPartGC.gearGuid,
                unit.worldUnitGearPartGB.gearGuid,
                unit.worldUnitGearPartGA.gearGuid,
            };

            foreach (var gearGuid in equipedGearCheckIndexes)
            {
                // An empty or null guid means no gear is worn in that slot, and the slot is
                // skipped.
                if (string.IsNullOrEmpty(gearGuid))
                {
                    continue;
                }
                var worldGear = _toolkit.GetWorldContext().GetEntityWithWorldGearGuid(gearGuid);
                var gdGear = worldGear.worldGDGear.GDGear;
                // One gear at or above the threshold is enough. For example, slot values 10, 40
                // and 0 return true at the second slot.
                if (((int)gdGear.GradeName) >= 40)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
