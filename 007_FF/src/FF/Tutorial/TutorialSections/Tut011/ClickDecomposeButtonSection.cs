/*
 * Decides which tutorial branch follows the decompose-button click by looking at the unit cards on
 * the hall's decomposition tab. Proceed keeps only cards of the default unit and sorts them by
 * body level, highest first. It then chooses the top card that is not in the "Default" party and
 * stores NextTutorialSections[1] if that card's body level is 2 or more, else
 * NextTutorialSections[0]. GetNextTutorialSection returns the stored choice.
 */
using System;
using System.Linq;

namespace FF.Tutorial.TutorialSections.Tut011
{
    public class ClickDecomposeButtonSection : M3TutorialSection
    {
        private TutorialSection _nextTutorialSection;

        public override void Proceed()
        {
            base.Proceed();

            var hallPath = "BattleSceneUI/MenuWinBase/Hall";
            var hall = this._toolkit.GetUIRoot().transform.Find(hallPath).GetComponent<UI.Hall>();
            var unitCards = hall.DecompositionTabPanel.GetComponent<UI.HallComponent.DecompositionTabPanel>().UnitIconGrid.GetUnitEids().Select(item => Contexts.World.GetEntityWithId(item));
            var bodyUnitID = Contexts.GetConstant<string>("DEFAULT_UNIT_1");
            var bodyUnitCards = unitCards
                .Where(item => item.worldGDUnit.GDUnit.id == bodyUnitID)
                .OrderByDescending(item => item.worldUnitBodyLevel.Value);

            // Seeds the choice with the top-level card, so if every matching card is in the party,
            // the highest-level one is still used.
            var bodyUnitE = bodyUnitCards.FirstOrDefault();
            var party = Contexts.WorldInstService.GetUserParty("Default");
            // Prefer the max level unit, but use another one if it is in the party.
            foreach (var unit in bodyUnitCards)
            {
                if (!party.worldPartyUnitEids.Value.Contains(unit.id.Value))
                {
                    bodyUnitE = unit;
                    break;
                }
            }

            _nextTutorialSection = NextTutorialSections[0];
            // Example: a chosen card at body level 3 selects index 1, and one at level 1 selects
            // index 0.
            if (bodyUnitE.worldUnitBodyLevel.Value >= 2)
                _nextTutorialSection = NextTutorialSections[1];

        }

        override protected TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
