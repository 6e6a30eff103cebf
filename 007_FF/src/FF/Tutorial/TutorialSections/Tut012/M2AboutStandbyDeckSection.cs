/*
 * Marks the party screen's slots from index 6 onward by pointing each target selector, in list
 * order, at the next slot. Init attaches a handler that deactivates every selector when the
 * section proceeds. Any exception while targeting or deactivating aborts the section instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UI.ManageParty;
using FF.Tutorial.TutorialSectionComponent;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut012
{
    public class M2AboutStandbyDeckSection : M4TutorialSection
    {
        public List<ManualTargetSelector> TargetSelectors;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);

            this.ProceedNextTutorialSectionEvent += (object sender, EventArgs args) =>
            {
                try
                {
                    this.TargetSelectors.ForEach(item =>
                    {
                        item.Deactivate();
                    });
                }
                catch (Exception e)
                {
                    this.TriggerAbortedEvent(e.Message);
                }
            };
        }

        override public void Proceed()
        {
            var root = this._toolkit.GetUIRoot().transform;
            var manageParty = root.Find("BattleSceneUI/MenuWinBase/ManageParty");
            // If the party screen is missing, no selector is activated and the section does not
            // abort.
            if (manageParty == null)
            {
                return;
            }

            try
            {
                var party = manageParty.GetComponent<ManageParty>();

                for (var i = 0; i < this.TargetSelectors.Count; i++)
                {
                    // Selector i goes to slot 6 + i. Example: three selectors mark slots 6, 7 and
                    // 8; with only 8 slots, the loop stops after slot 7.
                    var index = 6 + i;
                    if (index >= party.MemberUnitCardSlots.Count()) break;
                    var item = this.TargetSelectors[i];
                    item.SetTarget(party.MemberUnitCardSlots[index].gameObject);
                    item.Activate();
                }
            }
            catch (Exception e)
            {
                this.TriggerAbortedEvent(e.Message);
            }

        }

        override protected TutorialSection GetNextTutorialSection()
        {
            return this.NextTutorialSections.LastOrDefault();
        }
    }
}
