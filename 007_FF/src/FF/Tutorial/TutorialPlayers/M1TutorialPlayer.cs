/*
 * Loads the tutorial asset bundle, instantiates the chapter prefab at the given path under the
 * chapter board, and runs it, showing the loading window while the bundle loads. When the chapter
 * finishes, the instance is destroyed, a bundle unload is requested and PlayerFinishedEvent is
 * raised. IsReady is left to subclasses, and playability is always true here. Init must supply the
 * toolkit and board before Start.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using System;
    using System.Collections.Generic;
    using TutorialChapters;
    using UnityEngine;

    public abstract class M1TutorialPlayer : TutorialPlayer
    {
        private string _tutorialID;
        private string _tutorialChapterPath;

        public override event EventHandler PlayerFinishedEvent;

        public M1TutorialPlayer(string tutorialID, string tutorialChapterPath)
        {
            _tutorialID = tutorialID;
            _tutorialChapterPath = tutorialChapterPath;
        }

        public override bool IsPlayable()
        {
            return true;
        }

        public override string GetTutorialID()
        {
            return _tutorialID;
        }

        public override void Start()
        {
            _toolkit.GetTutorialHostLoadingWindow().SetActive(true);
            Contexts.Meta.AssetService.CallLoadAssetBundle(new List<string> { "tutorial" }, () =>
            {
                _toolkit.GetTutorialHostLoadingWindow().SetActive(false);
                var chapterPrefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("tutorial", _tutorialChapterPath);
                var chapterGO = chapterPrefabAsset.CreateInst(_tutorialChapterBoard.transform, false);
                var chapter = chapterGO.GetComponent<TutorialChapter>();

                // Chapter Init clears all ChapterFinishedEvent listeners, so it has to run before
                // the subscription below.
                chapter.Init(GetTutorialID(), _toolkit);

                chapter.ChapterFinishedEvent += (sender, args) =>
                {
                    GameObject.Destroy(chapterGO);

                    Contexts.Meta.AssetService.CallUnloadAssetBundle(new List<string> { "tutorial" }, () =>
                    {
                    });
                    // The event is raised without waiting for the unload callback. It needs a
                    // listener by then, because it is invoked directly.
                    PlayerFinishedEvent(this, EventArgs.Empty);
                };
                chapter.Proceed();
            });
        }
    }
}
