/*
 * Walks the player through the party's filled member slots one at a time. The next-button panels
 * are hidden, the ManageParty UI is found under the UI root, and a coroutine points the selector
 * at each filled member card for one real-time second. After the last filled slot before the first
 * empty one, the panels are shown again. Clicking next raises the proceed event toward the first
 * next section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI.ManageParty;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut001B
{
    public class AboutPutSequenceSection : TutorialSection
    {
        public UnitCardSelector UnitCardSelector;
        public List<GameObject> NextButtonPanels;
        
        public override void Proceed()
        {
            // Proceed returns at once and the walk-through runs over later frames, so this
            // component's GameObject must stay active until it ends.
            StartCoroutine(ProceesAsync());
        }

        private System.Collections.IEnumerator ProceesAsync()
        {
            // The panels stay hidden until the end of the loop; an abort leaves them hidden.
            NextButtonPanels.ForEach(panel => panel.SetActive(false));
            
            var path = "BattleSceneUI/MenuWinBase/ManageParty";
            var target = _toolkit.GetUIRoot().transform.Find(path);
            if (target == null)
            {
                TriggerAbortedEvent("Failed to find object. Check below path.\n" + path, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AboutPutSequenceSection.cs", 31);
                yield break;
            }

            var ui = target.GetComponent<UI.ManageParty.ManageParty>();
            if (ui == null)
            {
                TriggerAbortedEvent("Cannot find ManageParty component. Check below path.\n" + path, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AboutPutSequenceSection.cs", 38);
                yield break;
            }

            // Slots are visited in order and the loop stops at the first empty one. With cards in
            // slots 0 and 1 and slot 2 empty, two cards are highlighted, taking about two seconds.
            for (var i = 0; i < ui.MemberUnitCardSlots.Count; i++)
            {
                var unitCardSlot = ui.MemberUnitCardSlots[i];
                if (unitCardSlot.GetUnitCard() == null)
                {
                    break;
                }
                
                try
                {
                    UnitCardSelector.SetTarget(unitCardSlot.GetUnitCard().gameObject);
                    UnitCardSelector.Activate();
                }
                catch (Exception e)
                {
                    TriggerAbortedEvent(e.Message, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AboutPutSequenceSection.cs", 57);
                    yield break;
                }

                // A realtime wait keeps the one-second pace even when the time scale is slowed or
                // zero.
                yield return new WaitForSecondsRealtime(1f);

                try
                {
                    UnitCardSelector.Deactivate();
                }
                catch(Exception e)
                {
                    TriggerAbortedEvent(e.Message, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AboutPutSequenceSection.cs", 69);
                    yield break;
                }
            }
         
            NextButtonPanels.ForEach(panel => panel.SetActive(true));
        }

        public void OnClickNextButton()
        {
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
