/*
 * Shows a story dialogue's speaker name, dialogue text and thumbnail in one bubble. Init(dialogue)
 * instantiates the thumbnail under ThumbnailPanel, logging an error if the prefab is missing, and
 * the parameterless Init destroys the current thumbnail.
 */
using UnityEngine;

namespace Views.Story
{
    [DisallowMultipleComponent]
    public class ChattingBubble : MonoBehaviour
    {
        public LocalizedText NameText;
        public LocalizedText DialogText;
        public Transform ThumbnailPanel;
        public GameObject Thumbnail;
        
        public void Init()
        {
            if (Thumbnail != null)
            {
                Destroy(Thumbnail);
            }
        }
        
        public void Init(StoryDialogue dialogue)
        {
            if (dialogue.ThumbnailPrefab == null)
            {
                Debug.LogError("StoryDialogue.ThumbnailPrefab is null. You must set this.");
            }
            else
            {
                Meta.PrefabAsset asset = new Meta.PrefabAsset((GameObject) dialogue.ThumbnailPrefab, (string) null);
                Thumbnail = asset.CreateInst(ThumbnailPanel, false);
            }
            
            // The texts are set even when no thumbnail could be created.
            NameText.SetText(dialogue.NameTextID);
            DialogText.SetText(dialogue.DialogTextID);
        }
    }
}
