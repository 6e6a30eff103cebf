using UnityEngine;
using Text = UnityEngine.UI.Text;

namespace UI.VillageLibrary
{
    /// <summary>
    /// One chapter line of an opened story book: the chapter number and the title of the
    /// chapter's assignment. ChapterIndex is -1 while the row is unused.
    /// </summary>
    public class StoryBookChapterRow : MonoBehaviour
    {
        public RectTransform RectTransform;
        public Text ChapterNoText;
        public Text TitleText;

        public string StoryBookID { get; private set; }
        public int ChapterIndex { get; private set; } = -1;

        public void Init()
        {
            StoryBookID = null;
            ChapterIndex = -1;
        }

        public void Init(string storyBookID, int chapterIndex)
        {
            StoryBookID = storyBookID;
            ChapterIndex = chapterIndex;

            var chapter = Contexts.Meta.GD.Get<GameData.JsonObject.StoryBook>(storyBookID).Chapters[chapterIndex];
            if (ChapterNoText != null)
            {
                ChapterNoText.text = (chapterIndex + 1).ToString();
            }
            if (TitleText != null)
            {
                TitleText.text = Contexts.Meta.TextService.Get(chapter.asmtID);
            }
        }
    }
}
