/*
 * Shows the gacha result explanation panel. When the player taps next, it hides the panel and asks
 * the gacha animation screen to open its reward popup. The tutorial advances once that popup
 * closes, or at once if no popup object comes back.
 */
using System.Linq;
using UI.Village.TrainStation;
using UnityEngine;
using UI;

namespace FF.Tutorial.TutorialSections.Tut022
{
    public class AboutGachaResultSection : TutorialSection
    {
        public GameObject Section;

        public void OnClickNextButton()
        {
            Section.SetActive(false);

            var scientistPath = "BattleSceneUI/MenuWinBase/TrainStationGacha";
            var component = GetComponent<TrainStationGachaAnimationScreen>(scientistPath);
            if (component == null)
            {
                // Without the gacha screen, the panel is already hidden and nothing advances.
                return;
            }

            component.OpenGachaRewardPopup(go =>
            {
                if (go == null)
                {
                    TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                    return;
                }

                // The popup object is expected to carry a CommonValuPopup, whose close event is
                // the only thing that advances this path.
                var popup = go.GetComponent<UI.CommonValuPopup>();
                popup.CloseEvent += (sender, args) =>
                {
                    TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                };
            });
        }

        public override void Proceed()
        {
            Section.SetActive(true);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
