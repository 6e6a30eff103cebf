/*
 * Sets the "IgnoreTutorial" preference that TutorialHostStarter checks, then reboots the game so
 * the skip applies on the next start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FF.Tutorial
{
    public class TutorialSkipEventHandler : MonoBehaviour
    {
        public void OnTutorialSkipEvent() {

            PlayerPrefs.SetInt("IgnoreTutorial", 1);
            UIBattle.Instance.RebootGame();
        }
    }
}
