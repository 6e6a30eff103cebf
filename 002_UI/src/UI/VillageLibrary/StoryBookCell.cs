using System;
using UnityEngine;

namespace UI.VillageLibrary
{
    /// <summary>
    /// One story book on the library shelf: shows the book's cover thumbnail with its title and,
    /// when tapped, asks for the book to be opened.
    /// </summary>
    public class StoryBookCell : MonoBehaviour
    {
        public Transform CoverSlot;

        public event EventHandler<OpenStoryBookEventArgs> OpenStoryBookEvent;

        private GameObject _cover;

        public string StoryBookID { get; private set; }

        public void Init(string storyBookID)
        {
            StoryBookID = storyBookID;
            CleanUp();

            var storyBook = Contexts.Meta.GD.Get<GameData.JsonObject.StoryBook>(storyBookID);
            var prefab = Contexts.Meta.AssetService.LoadAssetPrefabUI(storyBook.coverThumbnailPrefab);
            if (prefab != null)
            {
                _cover = prefab.CreateInst(CoverSlot != null ? CoverSlot : transform);
                var cover = _cover.GetComponent<StoryBookCover>();
                if (cover != null && cover.TitleText != null)
                {
                    cover.TitleText.SetText(Contexts.Meta.TextService.Get(storyBook.NameTextID));
                }
            }
        }

        public void CleanUp()
        {
            if (_cover != null)
            {
                Destroy(_cover);
                _cover = null;
            }
        }

        /// <summary>
        /// Wired to the cell's button.
        /// </summary>
        public void OnClick()
        {
            OpenStoryBookEvent?.Invoke(this, new OpenStoryBookEventArgs { StoryBookID = StoryBookID });
        }
    }
}
