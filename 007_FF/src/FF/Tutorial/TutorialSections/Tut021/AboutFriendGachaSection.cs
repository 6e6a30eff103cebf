/*
 * Waits for the train station window to become visible, then presses its first train button. Only
 * after that does the next button advance the tutorial. _isWaitingFriendTrain is set in Init and
 * cleared at the end of ProceedAsync, and it is the gate between the coroutine and
 * OnClickNextButton.
 */
using System.Collections;
using System.Linq;
using UI.Village.TrainStation;

namespace FF.Tutorial.TutorialSections.Tut021
{
    public class AboutFriendGachaSection : TutorialSection
    {
        private bool _isWaitingFriendTrain = false;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            _isWaitingFriendTrain = true;
        }

        public void OnClickNextButton()
        {
            // 친구 트레인을 아직 기다리는 중이면 리턴
            if (_isWaitingFriendTrain)
            {
                return;
            }

            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
        }

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            // Train Station 창을 기다린다.
            while (true)
            {
                bool isVisible = _toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<UI.Village.TrainStation.TrainStation>();
                if (isVisible)
                {
                    break;
                }
                yield return null;
            }

            UI.Village.TrainStation.TrainStation targetWin = null;
            // The found component is handed back through the callback, since an iterator cannot
            // return a value. targetWin stays null if nothing is delivered.
            yield return GetComponentAsync<UI.Village.TrainStation.TrainStation>(
                "BattleSceneUI/MenuWinBase/VillageStation",
                component => targetWin = component);

            if (targetWin == null)
            {
                // Ends without clearing the waiting flag, so the next button keeps doing nothing.
                yield break;
            }
            
            // 1번째 트레인을 누른다.
            targetWin.GetTrainBoard().OnClickTrainButton(0);
            _isWaitingFriendTrain = false;
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            // Null when no next section is configured.
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
