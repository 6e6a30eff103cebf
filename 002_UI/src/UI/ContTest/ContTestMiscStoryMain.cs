/*
 * Builds one button per FieldArea that has stories in the fixed "SB_MAINSTREAM" book, treating the
 * area number as the chapter number. Pressing a button opens the story chapter window and hands it
 * the book id and that chapter through SetStoryInfo.
 */
using FF;
using GameData.JsonObject;
using ResInfo;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public class ContTestMiscStoryMain : ContTestWindowBase
    {
        /// <summary>
        /// One constant serves the lookup, the button labels and the chapter window, so all three
        /// always name the same book.
        /// </summary>
        private const string StoryBookID = "SB_MAINSTREAM";

        public GameObject StoryMainRows;

        protected override void Start()
        {
            base.Start();
            var fieldAreas = Contexts.GameData.GetList<FieldArea>();

            foreach (var fieldArea in fieldAreas)
            {
                StoryInfo storyInfo = Contexts.Meta.GetStoryInfo(StoryBookID, fieldArea.area);
                
                // Areas with no story info, or with an empty story list, get no button, so every
                // chapter window opened from here has stories to show.
                if(storyInfo == null || storyInfo.StoryIDs.Count <= 0)
                    continue;;
                
                GameObject inst = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Misc/StoryChapterButton").CreateInst(StoryMainRows.transform);

                var button = inst.AddComponent<ContTestButton>();
                // The area number is stored as an int parameter and later passed to the chapter
                // window as its chapter.
                button.Params.Ints["area"] = fieldArea.area;
                button.OnClick.AddListener(OnItemCategoryButtonPressed);
                
                var buttonText = inst.GetComponentInChildren<Text>();
                buttonText.text = $"{StoryBookID}_{fieldArea.area}";
            }
        }

        private void OnItemCategoryButtonPressed(ContTestButtonParams prms)
        {
            UIOpener.OpenContTestUI("Misc/StoryChapter",
                (go) =>
                {
                    // The chapter is read inside the open callback, which runs with the newly
                    // created chapter window.
                    int chapter = prms.Ints["area"];
                    go.GetComponent<ContTestMiscStoryChapter>().SetStoryInfo(StoryBookID, chapter);
                }
                );
        }
    }
}
