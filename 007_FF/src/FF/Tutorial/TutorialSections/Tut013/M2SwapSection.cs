/*
 * After a swap, gives AboutDeckSection up to three occupied party slots, counted back from the
 * second-to-last slot, and makes that section next.
 */
namespace FF.Tutorial.TutorialSections.Tut013
{ 
    using UI.Field;
    using UI.UnitCard;
    using System.Collections.Generic;

    public class M2SwapSection : SwapSection
    {
        protected override void PrepareNextSection()
        {
            var field = GetComponent<FieldBattleUI>("BattleSceneUI/MenuWinBase/FieldBattle");

            // Returning here leaves the next section as the default chosen in
            // SwapSection.PorceedAsync.
            if (field == null)
                return;

            // With 8 slots this starts at index 6 and visits 6, 5 and 4; empty slots are skipped,
            // so fewer than three may be added.
            var i1 = field.Party.UnitCardSlots.Count - 2;

            AboutDeckSection.UnitCardSlots = new List<UnitCardSlot>();
            for(int i = 0; i < 3; ++i)
            {
                var index = i1 - i;
                if (index >= field.Party.UnitCardSlots.Count)
                    break;
                var slot = field.Party.UnitCardSlots[index];
                if (slot == null || slot.GetUnitCard() == null)
                    continue;
                AboutDeckSection.UnitCardSlots.Add(slot);
            }
            
            _nextTutorialSection = AboutDeckSection;
        }
    }
}
