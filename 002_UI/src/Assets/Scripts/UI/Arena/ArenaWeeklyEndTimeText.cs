/*
 * Shows the time left until the current arena loop instance ends, in the LocalizedText on the same
 * object. Awake looks up the instance for the current game opera hash and start time and keeps its
 * end time. Update recomputes the remaining seconds every frame but rewrites the text only when
 * the value changes: it wraps the formatted time in a color tag built from TimeTextColor, or
 * clears the text once the time reaches zero.
 */
using FF.GameOpera.JsonObject;
using UnityEngine;

namespace Assets.Scripts.UI.Arena {
    [RequireComponent(typeof(LocalizedText))]
    public class ArenaWeeklyEndTimeText : MonoBehaviour {
        private LocalizedText _text;
        private Meta.TextService _textService;

        private double _endTime;
        private float _remainTime;

        public Color TimeTextColor;

        private void Awake() {
            _text = GetComponent<LocalizedText>();
            _textService = Contexts.sharedInstance.meta.metaTextService.instance;

            string gameOperaHash = Contexts.Start.GameOperaHashForNow;
            var now = Contexts.Start.startGameTime.Value;
            ContOpenInst instData = Contexts.Start.GetCOArenaLoopInst(gameOperaHash, now);

            _endTime = instData.edT;
            // Because this starts at 0, an instance that has already ended gives no change on the
            // first Update, and the text is left as it was.
            _remainTime = 0;
        }

        private void Update() {
            // Clamped at 0, so times past the end all compare equal and the text is cleared only
            // once.
            float remainTime = Mathf.Max((float)(_endTime - Contexts.Start.startGameTime.Value), 0);

            if (_remainTime != remainTime) {
                _remainTime = remainTime;
                if (_remainTime > 0) {
                    ColorUtility.ToHtmlStringRGBA(TimeTextColor);
                    _text.SetText("ARENA_TIME_LEFT", "<color=#" + ColorUtility.ToHtmlStringRGBA(TimeTextColor) + ">" + Utilities.TextFormatter.FormatTimeString(remainTime, Utilities.TextFormatter.TimeFormat.HourDayDigital) + "</color>");
                } else {
                    _text.SetText(string.Empty);
                }
            }
        }
    }
}
