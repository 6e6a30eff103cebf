using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace UI
{
    //
    // Unity InputField that clears place holder when focused.
    //   - Placeholder disappears when text is selected, and
    //   - Placeholder does NOT re-appear when text is unselected while field is empty
    //
    public class NickNameInputField : InputField
    {
        string _oldText;

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            // Stored so that deselecting with nothing typed puts the previous text back.
            _oldText = text; // save text under focus

            // Clear the text if the input field is not focused yet.
            if (!isFocused)
            {
                text = string.Empty;
            }
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);

            if (string.IsNullOrEmpty(text))
            {
                text = _oldText; // restore old text if new is empty
            }
        }
    }
}
