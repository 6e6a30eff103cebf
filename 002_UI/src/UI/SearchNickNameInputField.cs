/*
 * Input field that clears itself and hides its placeholder when selected. The placeholder comes
 * back on deselect only if nothing was typed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class SearchNickNameInputField : UnityEngine.UI.InputField
    {
        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);

            // Every new selection starts from an empty field, even if text was there before.
            text = string.Empty;
            placeholder.gameObject.SetActive(false);
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);

            placeholder.gameObject.SetActive(string.IsNullOrEmpty(text));
        }
    }
}
