/*
 * Message popup that clears its title and hides both ticket icons on Awake, and shows a ticket
 * count as "x" plus the number, so a count of 3 reads "x3".
 */
using FF;
using UnityEngine;
using UnityEngine.UI;

namespace UI {
    public class BuyTicketPopup : MsgPopup {
        public GameObject ClashTicketIcon;
        public GameObject EclipseTicketIcon;
        public Text TicketCountText;

        protected void Awake()
        {
            SetTitleText(string.Empty);
            ClashTicketIcon.SetActive(false);
            EclipseTicketIcon.SetActive(false);
        }

        public void SetTicketCount(int count)
        {
            TicketCountText.text = string.Format("x{0}", count);
        }
    }
}
