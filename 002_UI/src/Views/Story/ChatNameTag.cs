/*
 * Shows a story dialogue speaker's name and thumbnail. Init(dialogue) instantiates the thumbnail
 * prefab under ThumbnailPanel, mirroring it on x and z when the character is on the left, and logs
 * an error when the prefab is missing; the parameterless Init destroys a thumbnail created
 * earlier.
 */
using UnityEngine;

namespace Views.Story
{
    [DisallowMultipleComponent]
    public class ChatNameTag : MonoBehaviour
    {
        public LocalizedText NameText;
        public Transform ThumbnailPanel;
        
        private GameObject _thumbnail;
        
        public void Init()
        {
            if (_thumbnail != null)
            {
                Destroy(_thumbnail);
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
                _thumbnail = asset.CreateInst(ThumbnailPanel, false);
                if (_thumbnail && dialogue.CharOnLeft)
                {
                    Vector3 scale = _thumbnail.transform.localScale;
                    scale.x = -scale.x;
                    scale.z = -scale.z;
                    _thumbnail.transform.localScale = scale;
                }
            }
            // The name is set even when the thumbnail prefab is missing.
            NameText.SetText(dialogue.NameTextID);
        }
    }
}
