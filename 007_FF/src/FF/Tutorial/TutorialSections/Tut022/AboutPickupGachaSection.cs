/*
 * Walks the player to the pickup train in two stages. SubsectionA shows while the coroutine waits
 * for the train station window and presses the train button at index 3. SubsectionB then shows,
 * with a pointer on the pickup train icon, and clicking that icon deactivates the pointer and
 * advances the tutorial. If the window or the icon component is not found, the coroutine stops and
 * SubsectionA stays visible.
 */
using System.Collections;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI;
using UI.ButtonComponents;
using UI.Village.TrainStation;
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut022
{
    public class AboutPickupGachaSection : TutorialSection
    {
        public ManualClickableTargetPointer TargetPointer;
        public GameObject SubsectionA;
        public GameObject SubsectionB;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            SubsectionA.SetActive(true);
            SubsectionB.SetActive(false);

            // Train Station 창을 기다린다.
            while (true)
            {
                // Polled once per frame until the window is visible, with no time limit.
                bool isVisible = _toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<UI.Village.TrainStation.TrainStation>();
                if (isVisible)
                {
                    break;
                }
                yield return null;
            }

            TrainStation targetWin = null;
            // The component arrives through the callback, and targetWin stays null if the lookup
            // delivers nothing.
            yield return GetComponentAsync<TrainStation>(
                "BattleSceneUI/MenuWinBase/VillageStation",
                component => targetWin = component);

            if (targetWin == null)
            {
                yield break;
            }

            // 픽업 트레인을 누른다. 픽업 티켓이 잘 지급된 것이 전제다.
            targetWin.GetTrainBoard().OnClickTrainButton(3);

            BaseButton targetButton = null;
            // Looked up only after the train button press, along a path under the same station
            // window.
            yield return GetComponentAsync<BaseButton>(
                "BattleSceneUI/MenuWinBase/VillageStation/Main/Bottom/PickupTrain/Icon",
                (component) => targetButton = component);

            if (targetButton == null)
            {
                yield break;
            }
            
            SubsectionA.SetActive(false);
            // The swap happens only once the icon is found, so SubsectionB never shows without a
            // pointer target.
            SubsectionB.SetActive(true);

            TargetPointer.SetTarget(targetButton.gameObject);
            TargetPointer.Activate();
            TargetPointer.TargetClickedEvent += (sender, args) =>
            {
                TargetPointer.Deactivate();
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            };
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
