/*
 * Switches the mailbox to its mail tab, then points at the first mail row whose from type is
 * SPECIAL and moves on when that row is clicked.
 */
using System;
using System.Diagnostics;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI.ButtonComponents;
using UI.Mailbox;
using UnityEngine;
using UnityEngine.EventSystems;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut002
{
    public class SelectFirstMailSection : TutorialSection
    {
        public ManualClickableTargetPointer ClickableTargetPointer;

        public override void Proceed()
        {
            // The tab is set before GetFirstMail runs, so the row search happens with the mail tab
            // on.
            _toolkit.GetBattleSceneUI()
                .transform.Find("BattleSceneUI/MenuWinBase/Mailbox/TabMenu/TabBtn/MailToggle")
                .GetComponent<BaseToggle>()
                .SetToggleState(UI.BaseAnimationToggleComponents.ToggleState.ON, false);
            
            ClickableTargetPointer.SetTarget(GetFirstMail());
            // The handler deactivates the pointer before proceeding. A new handler is added on
            // each Proceed call.
            ClickableTargetPointer.TargetClickedEvent += (sender, args) =>
            {
                ClickableTargetPointer.Deactivate();
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            };
            
            try
            {
                ClickableTargetPointer.Activate();
            }
            catch (Exception e)
            {
                var stackTrace = new StackTrace(e, true);
                var stackFrame = stackTrace.GetFrame(0);

                TriggerAbortedEvent(e.Message, stackFrame.GetFileName(), stackFrame.GetFileLineNumber());
            }
        }

        private GameObject GetFirstMail()
        {
            var mailToggleC = _toolkit.GetBattleSceneUI()
                .transform.Find("BattleSceneUI/MenuWinBase/Mailbox")
                .GetComponent<UI.Mailbox.Mailbox>()
                .mailScrollView.GetRows().Where(item => item.GetFromType() == ("SPECIAL")).FirstOrDefault();
            return mailToggleC == null ? null : mailToggleC.gameObject;
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
