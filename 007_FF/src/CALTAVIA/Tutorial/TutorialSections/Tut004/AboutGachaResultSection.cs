/*
 * Shows the gacha reward popup on the train station gacha screen and moves on when the player
 * presses next. Proceed looks up the screen and asks it to open the popup. The callback keeps the
 * popup's CommonValuPopup component, or advances at once when no popup object comes back.
 * OnClickNextButton closes any kept popup before advancing.
 */
using System;
using System.Linq;
using UI;
using UI.Village.TrainStation;
using UnityEngine;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut004
{
    public class AboutGachaResultSection : TutorialSection
    {
        private TrainStationGachaAnimationScreen _trainStationGachaAnimationScreen;
        /// <summary>
        /// Stays null until the popup callback in Proceed sets it, which is why OnClickNextButton
        /// checks it before closing.
        /// </summary>
        private CommonValuPopup _commonValuPopup;

        public void OnClickNextButton()
        {
            if(_commonValuPopup != null)
            {
                _commonValuPopup.Close();
            }
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        public override void Proceed()
        {
            // When the screen is not found, Proceed returns and the section does not advance on
            // its own.
            _trainStationGachaAnimationScreen = this.GetComponent<TrainStationGachaAnimationScreen>("BattleSceneUI/MenuWinBase/TrainStationGacha");
            if(_trainStationGachaAnimationScreen == null)
            {
                return;
            }

            _trainStationGachaAnimationScreen.OpenGachaRewardPopup(go => {
                if(go == null)
                {
                    TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                    return;
                }

                _commonValuPopup = go.GetComponent<CommonValuPopup>();
            });
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
