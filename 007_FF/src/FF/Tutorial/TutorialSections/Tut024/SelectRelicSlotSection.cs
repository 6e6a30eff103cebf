/*
 * Shows SectionA, waits one real-time second, then swaps to SectionB and puts a pointer on the
 * concert hall's first relic slot button. Clicking that button deactivates the pointer and
 * advances the tutorial. A missing concert hall stops the coroutine with SectionA still showing.
 */
using System.Collections;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI;
using UI.ButtonComponents;
using UI.ConcertHallComponnet;
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut024
{
    public class SelectRelicSlotSection : TutorialSection
    {
        public ManualClickableTargetPointer TargetPointer;
        public GameObject SectionA;
        public GameObject SectionB;

        public override void Proceed()
        {
            StartCoroutine(ProceesAsync());
        }

        private IEnumerator ProceesAsync()
        {
            SectionA.SetActive(true);
            SectionB.SetActive(false);

            var concertHall =
                GetComponent<ConcertHall>("BattleSceneUI/MenuWinBase/Concert");

            if (concertHall == null)
            {
                yield break;
            }

            //
            // 튜토리얼 보드의 INFO화살표가 잠시 기다렸다가 TargetPointer로 바뀌도록 한다.
            //
            yield return new WaitForSecondsRealtime(1.0f);

            // The wait above uses real time, so it ignores Time.timeScale and still passes while
            // game time is paused or slowed.
            SectionA.SetActive(false);
            SectionB.SetActive(true);

            // Requires at least one relic slot, and the first one in RelicSlots is used.
            var targetButton = concertHall.RelicSlots.FirstOrDefault().RelicIconSlotButton;

            TargetPointer.SetTarget(targetButton.gameObject);
            TargetPointer.TargetClickedEvent += (sender, args) =>
            {
                TargetPointer.Deactivate();
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            };
            TargetPointer.Activate();
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
