/*
 * Supplies the party checks for the reactive propose flow. It is ready only when the field and
 * standby deck sizes together exceed the main battle party's member count and at least one unit
 * remains whose family matches no member. The condition counts as met when the default party fills
 * the decks or no such unit is left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UI.ManageParty;

namespace FF.Tutorial.TutorialSections
{
    public class M2ReactiveProposeSection : ReactiveProposeSection
    {
        protected override bool IsReadyToProceed()
        {
            var memberEids = GetMemberEids(GameEnums.PartyType.MainBattle);

            if (_toolkit.GetWorldContext().GetFieldDeckSize() + _toolkit.GetWorldContext().GetStandbyDeckSize() <= memberEids.Count()
                || GetCandidateUnitEntities(memberEids).Count() == 0) {
                return false;
            }

            return true;
        }

        protected override bool IsConditionSatisfied()
        {
            var memberEids = GetMemberEids(GameEnums.PartyType.Default);

            if (_toolkit.GetWorldContext().GetFieldDeckSize() + _toolkit.GetWorldContext().GetStandbyDeckSize() <= memberEids.Count()
                || GetCandidateUnitEntities(memberEids).Count() == 0) {
                return true;
            }

            return false;
        }

        private IEnumerable<int> GetMemberEids(GameEnums.PartyType partyType)
        {
            // Negative entries are dropped before anything is counted or compared.
            return _toolkit.GetWorldInstService().GetUserParty(partyType.ToString()).worldPartyUnitEids.Value.Where(item => item >= 0);
        }
    }
}
