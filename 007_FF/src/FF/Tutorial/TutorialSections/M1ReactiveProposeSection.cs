/*
 * Ready only when two things hold. The Default party must have a unit with grade value 30 or less,
 * and GetCandidateUnitEntities must return at least one unit above 30.
 */
using System;
using System.Linq;
using FF.Res;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace FF.Tutorial.TutorialSections
{
    public class M1ReactiveProposeSection : ReactiveProposeSection
    {
        protected override bool IsReadyToProceed()
        {
            return IsReadyToProceed(GameEnums.PartyType.Default);
        }

        bool IsReadyToProceed(GameEnums.PartyType partyType)
        {
            bool flag = false;

            var eids = _toolkit.GetWorldInstService().GetUserParty(partyType.ToString()).worldPartyUnitEids.Value.Where(item => item >= 0);
            foreach (var eid in eids)
            {
                GameEnums.GradeName grade = _toolkit.GetWorldContext().GetEntityWithId(eid).worldGDUnit.GDUnit.GradeName;
                if (grade - 30 > 0) continue;

                flag = true;
                break;
            }

            // Example: party grades 25 and 40 set the flag. One candidate of grade 35 then makes
            // the result true; candidates only at 30 or below make it false.
            if (flag) return GetCandidateUnitEntities(eids).Where(e => (int)e.worldGDUnit.GDUnit.GradeName > 30).Count() > 0;

            return false;
        }

        protected override bool IsConditionSatisfied()
        {
            // The condition holds while the Default party has no such upgrade available.
            return !IsReadyToProceed(GameEnums.PartyType.Default);
        }
    }
}
