/*
 * Formats each rank passed to OnSetRankEvent into the LocalizedText on the same object, using
 * FormatTextID.
 */
using UI.EntryBattleTab.Arena;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Arena
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LocalizedText))]
    public class RankText : MonoBehaviour
    {
        LocalizedText _text;
        /// <summary>
        /// Localization key whose format receives the rank as its argument.
        /// </summary>
        public string FormatTextID;

        void Awake()
        {
            _text = GetComponent<LocalizedText>();
        }

        public void OnSetRankEvent(int value)
        {
            SetRank(value);
        }

        void SetRank(int value)
        {
            _text.SetText(FormatTextID, value);
        }
    }
}
