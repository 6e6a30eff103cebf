/*
 * Forwards a touchable flag to a UIBackground that is handed over beforehand.
 */
using UnityEngine;

namespace UI
{
    public class SetModalUIBackgroundTouchableEventHandler : MonoBehaviour, ISetModalUIBackgroundTouchableEventHandler
    {
        private UIBackground _uiBackground;

        public void SetUIBackground(UIBackground uiBackground)
        {
            _uiBackground = uiBackground;
        }

        /// <summary>
        /// Works only after SetUIBackground has supplied the background.
        /// </summary>
        public void SetModalUIBackgroundTouchable(bool value)
        {
            _uiBackground.SetTouchable(value);
        }
    }
}
