/*
 * Writes the string it receives into the linked Text component, replacing what was there.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class TextPanel : MonoBehaviour
    {
        public Text Text;

        public void OnWriteEvent(string text)
        {
            Text.text = text;
        }
    }
}
