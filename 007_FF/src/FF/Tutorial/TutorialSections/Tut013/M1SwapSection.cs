/*
 * After a swap, gives AboutDeckSection the slot recorded as the swap destination as its only slot,
 * and makes that section next.
 */
namespace FF.Tutorial.TutorialSections.Tut013
{ 
    using System.Collections.Generic;
    public class M1SwapSection : SwapSection
    {
        protected override void PrepareNextSection()
        {
            AboutDeckSection.UnitCardSlots = new List<UI.UnitCard.UnitCardSlot>();
            AboutDeckSection.UnitCardSlots.Add(DestinationUnitCardSlot);

            _nextTutorialSection = AboutDeckSection;
        }
    }
}
