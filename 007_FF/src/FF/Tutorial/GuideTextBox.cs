/*
 * Holds the guide text box's label and its next and finish buttons. SetActive shows or hides the
 * whole object.
 */
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Tutorial
{
    public class GuideTextBox : MonoBehaviour
    {
        public Text Text;
        public BaseButton NextButton;
        public BaseButton FinishButton;
        
        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }
    }
}
