/*
 * Common shape of a tutorial player. Init stores the toolkit and chapter board that subclasses use
 * in their checks and in Start, so it must run first.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using System;
    using UnityEngine;

    public abstract class TutorialPlayer
    {
        protected ITutorialToolkit _toolkit;
        protected GameObject _tutorialChapterBoard;

        public abstract event EventHandler PlayerFinishedEvent;

        public abstract bool IsReady();
        public abstract bool IsPlayable();
        public abstract string GetTutorialID();
        public abstract void Start();

        public virtual void Init(ITutorialToolkit toolkit, GameObject tutorialChapterBoard)
        {
            _toolkit = toolkit;
            _tutorialChapterBoard = tutorialChapterBoard;
        }

        /// <summary>
        /// Completion is read from the world context by tutorial ID, not from any state held in the
        /// player.
        /// </summary>
        public bool IsFinishedTutorialPlayer()
        {
            return _toolkit.GetWorldContext().IsTutoDone(GetTutorialID());
        }
    }
}
