/*
 * Shows a caution dialog whose title and body the caller sets. Cancel and Android back close it,
 * while OK only raises OKButtonClickedEvent and leaves closing to whoever listens.
 */
using UnityEngine;
using UnityEngine.UI;
using Meta;
using UnityEngine.Events;

namespace UI
{
    public class HallCautionPopup : T2MenuUI
    {
        public Text TitleText;
        public Text DescText;
        
        public UnityEvent OKButtonClickedEvent;
        public void SetTitleText(string value)
        {
            TitleText.text = value;
        }

        public void SetDescText(string value)
        {
            DescText.text = value;
        }
        
        public void OnClickCancelButton()
        {
            Close();
        }

        public void OnClickOKButton()
        {
            OKButtonClickedEvent.Invoke();
        }
        
        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
