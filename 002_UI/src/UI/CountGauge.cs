/*
 * Shows progress within a repeating cycle of _baseTokens. Awake finds the child texts and the
 * gauge bar by name. Init sets the cycle size, and derived classes set _curTokens and call
 * UpdateGauge.
 */
using UnityEngine;

namespace UI
{
    public class CountGauge : MonoBehaviour
    {
        protected LocalizedText _baseTokenText;
        protected LocalizedText _curTokenText;
        protected GaugeBar _gaugeBar;

        protected long _curTokens;
        protected long _baseTokens;

        private void Awake()
        {
            _baseTokenText = gameObject.FindDeepChild("BaseToken").GetComponent<LocalizedText>();
            _curTokenText = gameObject.FindDeepChild("CurToken").GetComponent<LocalizedText>();
            _gaugeBar = gameObject.FindDeepChild("GaugeBar").GetComponent<GaugeBar>();
        }

        public virtual void Init(long value)
        {
            _baseTokens = value;
            _baseTokenText.SetText(_baseTokens.ToString());
        }

        protected void UpdateGauge()
        {
            // A base of zero or less leaves the gauge unchanged and avoids a modulo by zero.
            if (_baseTokens <= 0)
            {
                return;
            }

            // Only the remainder within the current cycle is shown. Example: base 10 and 23 tokens
            // show 3 and a rate of 3 over 10; exactly 20 shows 0.
            var curTokens = _curTokens % _baseTokens;

            _curTokenText.SetText(curTokens.ToString());
            _gaugeBar.SetRate((float)Utilities.FFInteger.Rate(curTokens, _baseTokens));
        }
    }
}
