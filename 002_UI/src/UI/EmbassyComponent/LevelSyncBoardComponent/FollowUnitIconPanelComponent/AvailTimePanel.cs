/*
 * Counts down to a stored availability time each frame, showing the remaining time as localised
 * text until startGameTime passes it.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.EmbassyComponent.LevelSyncBoardComponent.FollowUnitIconPanelComponent
{
    public class AvailTimePanel : MonoBehaviour
    {
        public Text Text;
        private double _availTime;

        public void SetAvailTime(double availTime)
        {
            _availTime = availTime;
        }

        private void Update()
        {
            // The remaining time is availTime minus startGameTime, formatted by TextFormatter.
            if (_availTime >= Contexts.Start.startGameTime.Value)
            {
                Text.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_LEVELSLOT_RELEASE_COOLTIME", TextFormatter.FormatTimeString(_availTime - Contexts.Start.startGameTime.Value));
                return;
            }

            // Once the time has passed, the panel hides itself, which also stops these updates.
            gameObject.SetActive(false);
        }
    }
}
