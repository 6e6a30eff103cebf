/*
 * Ready when field deck size plus standby deck size exceeds the count of non-negative unit IDs in
 * the Default party. Example: 3 + 2 = 5 against 4 units is true.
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
    public class M2ProposeSection : ProposeSection
    {
        protected override bool IsReadyToProceed()
        {
            var eids = _toolkit.GetWorldInstService().GetUserParty(GameEnums.PartyType.Default.ToString())
                .worldPartyUnitEids.Value.Where(item => item >= 0);
            return _toolkit.GetWorldContext().GetFieldDeckSize() + _toolkit.GetWorldContext().GetStandbyDeckSize() >
                   eids.Count();
        }
    }
}
