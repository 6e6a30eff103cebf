/*
 * Shows one localized battle tip, starting at a random unlocked tip. Each call to
 * OnFadeOutAnimationFinished moves to the next tip, wrapping to the first.
 */
using GameData.JsonObject;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Entitas.Unity;
using System.Linq;

namespace UI
{
    public class BattleTipBoard : MonoBehaviour
    {
        public Text TipText;

        private int _tipIndex;
        private IEnumerable<BattleTip> _tips;

        public void Start()
        {
            // The Where query is deferred, so each Count() and ElementAt() runs the unlock filter
            // again against the current unlock state.
            _tips = Contexts.GameData.GetList<BattleTip>().Where(item => { return string.IsNullOrEmpty(item.unlockID) || Contexts.World.IsUnlocked(item.unlockID); });
            _tipIndex = UnityEngine.Random.Range(0, _tips.Count());
            UpdateTipText();
        }

        void UpdateTipText()
        {
            var tip = _tips.ElementAt(_tipIndex);
            TipText.text = Contexts.Meta.TextService.Get(tip.textID);
        }

        void IncreaseTipIndex()
        {
            _tipIndex++;

            // With three tips, index 2 advances to 3 and wraps to 0.
            if (_tipIndex >= _tips.Count())
            {
                _tipIndex = 0;
            }
        }

        public void OnFadeOutAnimationFinished()
        {
            IncreaseTipIndex();
            UpdateTipText();
        }
    }
}
