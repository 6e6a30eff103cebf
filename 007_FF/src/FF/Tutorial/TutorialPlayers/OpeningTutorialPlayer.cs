/*
 * Plays the fixed opening chapter, and is ready and playable only while field wave 1-1 is
 * uncleared. Start follows the same order as the generic player (load the bundle, instantiate,
 * Init, subscribe, Proceed) but shows no loading window. On finish it destroys the chapter,
 * requests the bundle unload and raises PlayerFinishedEvent.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using System;
    using System.Collections.Generic;
    using TutorialChapters;
    using UnityEngine;

    public class OpeningTutorialPlayer : TutorialPlayer
    {
        public override event EventHandler PlayerFinishedEvent;

        public override string GetTutorialID()
        {
            return "Opening";
        }

        public override bool IsReady()
        {
            if (Contexts.World.IsFieldWaveCleared(1, 1))
            {
                return false;
            }
            return true;
        }

        public override bool IsPlayable()
        {
            return !Contexts.World.IsFieldWaveCleared(1, 1);
        }

        public override void Start()
        {
            Contexts.Meta.AssetService.CallLoadAssetBundle(new List<string> { "tutorial" }, () =>
            {
                var chapterPrefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("tutorial", "TutorialChapters/OpeningTutorialChapter");
                var chapterGO = chapterPrefabAsset.CreateInst(_tutorialChapterBoard.transform, false);
                var chapter = chapterGO.GetComponent<TutorialChapter>();

                // This runs before subscribing, because chapter Init clears finished-event
                // listeners.
                chapter.Init(GetTutorialID(), _toolkit);

                chapter.ChapterFinishedEvent += (sender, args) =>
                {
                    GameObject.Destroy(chapterGO);
                    Contexts.Meta.AssetService.CallUnloadAssetBundle(new List<string> { "tutorial" }, () =>
                    {
                    });
                    // The event is invoked directly, so a listener must be attached before the
                    // chapter ends.
                    PlayerFinishedEvent(this, EventArgs.Empty);
                };
                chapter.Proceed();
            });
        }
    }
}
