/*
 * Shows a battle's remaining time limit each frame. It hides the panel when there is no limit or
 * when ten minutes or more remain, and it tints the text red in the last seconds. The battle
 * manager context is looked up by battleName once in Awake.
 */
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI
{
    public class BattleTimeLeftUI : MonoBehaviour
    {        
        public GameObject panel;
        public LocalizedText text;
        public string battleName;
        BattleManagerContext _battleManagerContext;
        /// <summary>
        /// Seconds. The timer shows only while the remaining time is below this.
        /// </summary>
        private const float SHOW_LIMIT = 600f;
        private const float RED_LIMIT = 11f;
        public Color redColor;
        public bool showAlways = false;
        Color _oriColor;
        Text _text;

        private void Awake()
        {
            _battleManagerContext = Contexts.BattleManager(battleName);
            _text = text.gameObject.GetComponent<Text>();
            _oriColor = _text.color;
        }

        private void Update()
        {
            if (_battleManagerContext.hasBtlMgrTimeLimit)
            {
                var left = _battleManagerContext.btlMgrTimeLimit.Value;

                if (left < SHOW_LIMIT)
                {
                    Show(true);
                    text.SetText(Utilities.TextFormatter.FormatTimeString(left, Utilities.TextFormatter.TimeFormat.SHORT));

                    // With RED_LIMIT at 11, 10.9 seconds turns the text red and 11.0 keeps the
                    // original color. The color checks avoid reassigning it every frame.
                    if (left < RED_LIMIT && _text.color != redColor)
                    {
                        _text.color = redColor;
                    }

                    if (left >= RED_LIMIT && _text.color != _oriColor) 
                    {
                        _text.color = _oriColor;
                    }
                }
                else
                {
                    Show(false);
                }
            }
            else
            {
                Show(false);
            }
        }

        void Show(bool show)
        {
        	// With showAlways set, the panel is never toggled here and keeps whatever active state
        	// it already has.
        	if (showAlways)
        	{
        		return;
        	}
        	
            if (show)
            {
                if (!panel.activeSelf)
                {
                    panel.SetActive(true);
                    // Restores the original color when the panel reappears, before Update decides
                    // on red for that frame.
                    _text.color = _oriColor;
                }
            }
            else
            {
                if (panel.activeSelf)
                {
                    panel.SetActive(false);
                }
            }
        }
    }
}
