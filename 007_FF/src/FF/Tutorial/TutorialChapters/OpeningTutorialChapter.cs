/*
 * Plays two story cutscenes through the story player and ends the chapter when playback calls
 * back.
 */
namespace FF.Tutorial.TutorialChapters
{
    using System;
    using System.Collections.Generic;
    using UnityEngine.Events;

    public class OpeningTutorialChapter : TutorialChapter
    {
        public override void Proceed()
        {
            var storiesCSNames = new List<string>
            {
                "StoryCh01_00",
                "StoryCh01_01",
            };
            // The skipped flag is ignored, so the chapter finishes whether or not the last story
            // was skipped.
            GameInst.StoryPlayer.LoadAndPlayStories(storiesCSNames, (bool lastStorySkipped) =>
            {
                TriggerChapterFinishedEvent(this, EventArgs.Empty);
            });
        }
    }
}
