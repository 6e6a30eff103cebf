/*
 * Holds the pointer, text box, highlight and touch panel for one guide step, and on Awake hides
 * all four so nothing shows until a step calls its Show methods.
 */
using FF.Tutorial;
using UI;
using UnityEngine;

namespace FF.Guide
{
    public class GuideControl : MonoBehaviour
    {
        [SerializeField]
        public GameObject Pointer;
        [SerializeField]
        public GuideTextBox GuideTextBox;
        [SerializeField]
        public GameObject Highlight;
        [SerializeField]
        public TouchPanel TouchPanel;

        protected void Awake()
        {
            this.Pointer.SetActive(false);
            this.GuideTextBox.SetActive(false);
            this.Highlight.SetActive(false);
            this.TouchPanel.gameObject.SetActive(false);
        }
    }
}
