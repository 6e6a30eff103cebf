/*
 * Runs a chapter as a list of sections: Init wires each section's events to the chapter and hides
 * every section, and Proceed turns on only the first one. After that, the sections drive the flow.
 * A next-section start writes the following index to the toolkit's tutorial log. A last-section
 * finish or an abort from any section ends the whole chapter. Init must run before Proceed,
 * because the toolkit and all handlers are set there.
 */
using CALTAVIA.Tutorial.TutorialSectionComponent;
namespace FF.Tutorial.TutorialChapters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TutorialSectionComponent;
    using TutorialSections;

    public class M2TutorialChapter : TutorialChapter
    {
        public List<TutorialSection> TutorialSections;

        public override void Init(string tutorialID, ITutorialToolkit toolkit)
        {
            base.Init(tutorialID, toolkit);

            TutorialSections.ForEach(item =>
            {
                item.Init(_toolkit);
                item.NextSectionStartedEvent += OnNextSectionStartedEvent;
                item.LastSectionFinishedEvent += OnLastSectionFinishedEvent;
                // An abort that has a reason is first sent to the event bus as an exception
                // report, with its file and line. An abort with a null or empty reason ends the
                // chapter silently.
                item.AbortedEvent += (object sendar, AbortedEventArgs args) =>
                {
                    if (!string.IsNullOrEmpty(args.Reason))
                    {
                        _toolkit.GetEventBus().TriggerExceptionOccuredEvent(this, args.Reason, args.FilePath, args.LineNumber);
                    }
                    TriggerChapterFinishedEvent(this, EventArgs.Empty);
                };
                item.gameObject.SetActive(false);
            });
        }

        public override void Proceed()
        {
            var tutorialSection = TutorialSections.FirstOrDefault();
            // A null first entry, which includes an empty list, finishes the chapter at once and
            // logs Count as the index.
            if (tutorialSection == null)
            {
                TriggerChapterFinishedEvent(this, EventArgs.Empty);
                TriggerSectionLogEvent(this, new SectionLogEventArgs
                {
                    TutorialID = TutorialID,
                    SectionIndex = TutorialSections.Count,
                });
            }
            else
            {
                tutorialSection.gameObject.SetActive(true);
                tutorialSection.Proceed();
                // Delta 0 logs the first section as index 0.
                SendSectionLog(tutorialSection, 0);
            }
        }

        private void OnLastSectionFinishedEvent(object sender, EventArgs args)
        {
            TriggerChapterFinishedEvent(this, EventArgs.Empty);
        }

        private void OnNextSectionStartedEvent(object sender, EventArgs args)
        {
            // Only a TutorialSection sender can be logged, because its position in the list gives
            // the index.
            if (!(sender is TutorialSection tutorialSection))
            {
                return;
            }
            // Delta 1 logs the section after the sender, so a start raised by the section at index
            // 2 logs 3.
            SendSectionLog(tutorialSection, 1);
        }

        private void SendSectionLog(TutorialSection section, int delta)
        {
            // IndexOf gives -1 for a section that is not in the list, so with delta 1 that case
            // logs 0.
            int sectionIndex = TutorialSections.IndexOf(section) + delta;
            TriggerSectionLogEvent(this, new SectionLogEventArgs
            {
                TutorialID = TutorialID,
                SectionIndex = sectionIndex,
            });
        }
    }
}
