/*
 * Menu that shows the localized text for textId inside its scroll view, found by a fixed child
 * path, and closes on request.
 */
using UnityEngine.UI;

namespace UI.TextExplain
{
    public class UITextExplain : T2MenuUI
    {
        public void Init(string textId)
        {
            transform.Find("mainFrame/Scroll View/Viewport/Content/Text").GetComponent<Text>().text = Contexts.Meta.TextService.Get(textId);
        }

        public void OnCloseClick()
        {
            Close();
        }
    }
}
