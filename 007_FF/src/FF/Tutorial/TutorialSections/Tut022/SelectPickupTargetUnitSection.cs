/*
 * Keeps the pickup unit selection popup open until it closes through its own flow. It turns off
 * touch on the modal background and on the popup's close button. When the popup raises its close
 * event, it turns both back on and advances the tutorial. If the popup or its close button is not
 * found, Proceed returns with nothing changed and the section does not advance.
 */
using System.Linq;
using UI;
using UI.ButtonComponents;
using UI.Village.TrainStation;

namespace FF.Tutorial.TutorialSections.Tut022
{
    public class SelectPickupTargetUnitSection : TutorialSection
    {
        public override void Proceed()
        {
            var targetPopup =
                GetComponent<TrainStationUnitSelectPopup>("BattleSceneUI/MenuWinBase/VillageStationSelectPopup");

            if (targetPopup == null)
            {
                return;
            }

            var closeButton =
                GetComponent<BaseButton>("BattleSceneUI/MenuWinBase/VillageStationSelectPopup/Main/CloseButton");

            if (closeButton == null)
            {
                return;
            }

            GameInst.EventManager.TriggerEvent<ISetModalUIBackgroundTouchableEventHandler>((handler, data) => {
                handler.SetModalUIBackgroundTouchable(false);
            });

            // Only the close handler below turns this panel back on.
            closeButton.TouchPanel.SetActive(false);

            targetPopup.CloseEvent += (sender, args) =>
            {
                GameInst.EventManager.TriggerEvent<ISetModalUIBackgroundTouchableEventHandler>((handler, data) => {
                    handler.SetModalUIBackgroundTouchable(true);
                });
                
                closeButton.TouchPanel.SetActive(true);

                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            };
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
