/*
 * Shows a toast. It sets the localized text with its format values and fires the animator's show
 * trigger. It plays a positive sound for one specific text ID and a message sound for every other
 * ID.
 */
using UnityEngine;

namespace UI
{
    [DisallowMultipleComponent]
    public class ToastMessage : MonoBehaviour
    {
        public LocalizedText Text;
        public Animator Animator;

        public void Show(string textOrTextID, params object[] values)
        {
            Text.SetText(textOrTextID, values);
            Animator.SetTrigger("show");

            if(textOrTextID == "EXPAND_INVENTORY_POPUP_EXPENDED")
            {
                Controllers.AudioController.PlaySFX("UI_POSITIVE_POPUP", false);
            }
            else
            {
                Controllers.AudioController.PlaySFX("UI_MESSAGE_POPUP", false);
            }
        }
    }
}
