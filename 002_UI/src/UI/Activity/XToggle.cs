/*
 * Wraps one day tab and switches its visuals between off, on, on-over and locked by toggling
 * cached child objects. The constructor resolves those children by fixed paths under the tab
 * object. WorkSheetUI creates one per tab and drives it through SetState and SetIsOn.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Activity
{
    public class XToggle
    {
        private GameObject obj;
        private Toggle toggle;
        private Image background;
        private GameObject white;
        private GameObject yellow;
        private GameObject Image;
        private GameObject Lock;

        public XToggle(GameObject o)
        {
            obj = o;
            toggle = obj.GetComponent<Toggle>();
            background = obj.transform.Find("Background").GetComponent<Image>();
            white = obj.transform.Find("Background/white").gameObject;
            yellow = obj.transform.Find("Background/yellow").gameObject;
            Image = obj.transform.Find("Background/Image").gameObject;
            Lock = obj.transform.Find("Lock").gameObject;
        }

        /// <summary>
        /// Each state sets the same three background children, so the last call always decides
        /// which one is shown.
        /// </summary>
        public void SetState(ToggleState state)
        {
            switch (state)
            {
                case ToggleState.OFF:
                    background.enabled = true;
                    Image.SetActive(false);
                    yellow.SetActive(false);
                    white.SetActive(true);
                    break;
                case ToggleState.ON:
                    background.enabled = false;
                    Image.SetActive(false);
                    yellow.SetActive(true);
                    white.SetActive(false);
                    break;
                case ToggleState.ON_OVER:
                    background.enabled = true;
                    Image.SetActive(true);
                    yellow.SetActive(false);
                    white.SetActive(false);
                    break;
                case ToggleState.LOCK:
                    background.enabled = true;
                    // LOCK turns off the Toggle component and shows the lock icon. No other state
                    // turns the toggle or lock back, so the lock stays on for this wrapper.
                    toggle.enabled = false;
                    Image.SetActive(false);
                    yellow.SetActive(false);
                    white.SetActive(true);
                    Lock.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        public void SetIsOn() {
            // Setting isOn raises the Toggle's value-changed event when the value changes, so any
            // handlers bound to it run. It does not call SetState.
            toggle.isOn = true;
        }
    }
}
