/*
 * Each frame, both hosts are disabled so Unity does not call their Update, and they are ticked
 * here instead. The tutorial host runs first, only when no guide is playing. The guide host then
 * runs only if no tutorial has started, including one started this same frame.
 */
using FF.Guide;
using UI;
using UnityEngine;

namespace FF.Tutorial
{
    public class TutorialHostPump : MonoBehaviour
    {
        public TutorialHost TutorialHost;
        public GuideHost GuideHost;
        public AccountLevelUpDetector AccountLevelUpDetector;

        public void Update()
        {
            TutorialHost.enabled = false;
            GuideHost.enabled = false;

            if (!GuideHost.IsPlayingGuideExists())
            {
                TutorialHost.Update();
            }

            if (!TutorialHost.IsStartedTutorialPlayerExist)
            {
                GuideHost.Update();
            }
        }
    }
}
