/*
 * Base component for a chapter prefab. Init stores the tutorial ID and toolkit, subclasses
 * implement Proceed to run their content, and they report through the protected helpers.
 */
using CALTAVIA.Tutorial.TutorialSectionComponent;
namespace FF.Tutorial.TutorialChapters
{
    using System;
    using TutorialSectionComponent;
    using UnityEngine;

    public abstract class TutorialChapter : MonoBehaviour
    {
        protected ITutorialToolkit _toolkit;
        protected string TutorialID { get; set; }

        public abstract void Proceed();

        public event EventHandler ChapterFinishedEvent;

        public virtual void Init(string tutorialID, ITutorialToolkit toolkit)
        {
            TutorialID = tutorialID;
            _toolkit = toolkit;

            //
            // clear all listener.
            //
            ChapterFinishedEvent = null;
            // Init drops every earlier subscriber and leaves one empty handler, so the event is
            // never null when raised. Listeners must subscribe after Init, or they are lost.
            ChapterFinishedEvent += (sender, args) => { };
        }

        protected void TriggerChapterFinishedEvent(object sender, EventArgs args)
        {
            ChapterFinishedEvent(sender, args);
        }

        protected void TriggerSectionLogEvent(object sender, SectionLogEventArgs args)
        {
            // Only the ID and index reach the toolkit, and the sender is not used.
            _toolkit.SendTutorialLog(args.TutorialID, args.SectionIndex);
        }
    }
}
