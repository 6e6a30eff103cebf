/*
 * Shows the stories of one story book chapter as buttons once SetStoryInfo is called, which
 * ContTestMiscStoryMain does right after opening this window. Pressing a button hides the idle
 * battle, plays that single story, and shows the idle battle again when playback ends.
 */
using System.Collections.Generic;
using FF;
using ResInfo;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public class ContTestMiscStoryChapter : ContTestWindowBase
    {
        public Text TitleText;
        public GameObject StoryIDRows;

        
        public void SetStoryInfo(string storyBookID, int chapter)
        {
            // The title joins book and chapter, for example "SB_MAINSTREAM_3" for chapter 3.
            TitleText.text = $"{storyBookID}_{chapter}";
            // A null result is not checked here; ContTestMiscStoryMain only offers chapters whose
            // story info exists and has at least one story.
            var storyInfo = Contexts.Meta.GetStoryInfo(storyBookID, chapter);

            foreach (string storyID in storyInfo.StoryIDs)
            {
                GameObject inst = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Misc/StoryIDButton").CreateInst(StoryIDRows.transform);

                var button = inst.AddComponent<ContTestButton>();
                button.Params.Strs["storyID"] = storyID;
                button.OnClick.AddListener(OnStoryIDButtonPressed);
                
                var buttonText = inst.GetComponentInChildren<Text>();
                buttonText.text = storyID;
            }
        }

        private void OnStoryIDButtonPressed(ContTestButtonParams prms)
        {
            string storyID = prms.Strs["storyID"];

            // The idle battle is hidden before playback, and the callback restores it whether or
            // not the last story was skipped, because the skip flag is ignored.
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.HideIdleBattle());

            GameInst.StoryPlayer.LoadAndPlayStories(new List<string> {storyID}, lastStorySkipped =>
            {
                GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowIdleBattle());
            });
        }
    }
}
