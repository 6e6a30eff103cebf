/*
 * Fills a story chat line's text from the dialogue's text ID.
 */
using UnityEngine;

namespace Views.Story
{
    [DisallowMultipleComponent]
    public class ChatText : MonoBehaviour
    {
        public LocalizedText DialogText;
        
        public void Init(StoryDialogue dialogue)
        {
            DialogText.SetText(dialogue.DialogTextID);
        }
    }
}
