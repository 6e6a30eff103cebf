/*
 * Bot script that steps through startup by reacting to step IDs reported through BotManager.Step.
 * It waits for LoadingSceneReady and answers with TouchNext through the callback. It then waits
 * for TestMainSceneReady and answers again, and stops once BattleSceneReady arrives. Any step not
 * expected in the current state is ignored.
 */
using FF.PlayBot;
using FENVOLIA.Unity.PlayBot;
using UnityEngine;

namespace FF.PlayBot.BotScripts
{
    public class AutoEnterScript : BotScript
    {
        enum Step
        {
            PendingLoadingSceneReady,
            PendingTestMainSceneReady,
            PendingBattleSceneReady,
            Finished,
        }

        /// <summary>
        /// Advances only forward, from the loading scene to the test main scene to the battle scene
        /// and then to Finished.
        /// </summary>
        Step _currStep;

        // Start is called before the first frame update
        void Start()
        {
            _currStep = Step.PendingLoadingSceneReady;
        }

        #region implemented abstract members of BotScript

        public override void OnStep(string stepID, BotStepData data = null, CBBotStep cbBotStep = null)
        {
            // Finished has no case, so once it is reached every later step falls through and
            // nothing happens.
            switch (_currStep)
            {
                case Step.PendingLoadingSceneReady:
                    if (stepID == "LoadingSceneReady")
                    {
                        // cbBotStep is called with no null check, so whoever reports
                        // LoadingSceneReady or TestMainSceneReady has to pass a callback.
                        cbBotStep("TouchNext", null);
                        _currStep = Step.PendingTestMainSceneReady;
                    }
                    break;
                case Step.PendingTestMainSceneReady:
                    if (stepID == "TestMainSceneReady")
                    {
                        cbBotStep("TouchNext", null);
                        _currStep = Step.PendingBattleSceneReady;
                    }
                    else if (stepID == "BattleSceneReady")
                    {
                        _currStep = Step.Finished;
                    }
                    break;
                case Step.PendingBattleSceneReady:
                    if (stepID == "BattleSceneReady")
                    {
                        _currStep = Step.Finished;
                    }
                    break;
            }
        }

        #endregion
    }
}
