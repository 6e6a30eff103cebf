/*
 * Ready when the Default party holds at least one unit whose grade value is 30 or less; negative
 * entity IDs are skipped. Example: grade 31 gives 31 - 30 = 1 > 0, so that unit is passed over.
 */
using System.Linq;
using FF.Res;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace FF.Tutorial.TutorialSections
{
    public class M1ProposeSection : ProposeSection
    {
        protected override bool IsReadyToProceed()
        {
            var flag = false;
            
            foreach (var eid in _toolkit.GetWorldInstService().GetUserParty(GameEnums.PartyType.Default.ToString()).worldPartyUnitEids.Value.Where(item => item >= 0))
            {
                var grade = _toolkit.GetWorldContext().GetEntityWithId(eid).worldGDUnit.GDUnit.GradeName;
                if (grade - 30 > 0) continue;

                flag = true;
                break;
            }

            return flag;
        }
    }
}
