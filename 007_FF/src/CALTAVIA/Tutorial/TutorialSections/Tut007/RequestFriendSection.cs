/*
 * Guides the player to send a friend request from the recommended list. The coroutine waits for
 * the friend request tab to become active, then waits one more frame. It takes the first
 * recommended row and points at that row's request button; clicking the button hides the pointer
 * and advances. An empty list aborts the tutorial instead.
 */
using CALTAVIA.Tutorial.TutorialSectionComponent;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.FriendMenuComponents.ManageFriendTabComponents;
using UnityEngine;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut007
{
    public class RequestFriendSection : TutorialSection
    {
        public ManualClickableTargetPointer TargetPointer;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        IEnumerator ProceedAsync()
        {
            var tab = this.GetComponent<RecommandFriendTab>("BattleSceneUI/MenuWinBase/Friend/MainPanel/MenuContents/FriendManage/FriendRequest");
            if(tab == null)
            {
                yield break;
            }

            while(!tab.gameObject.activeInHierarchy)
            {
                yield return null;
            }
            // The rows are read one frame after the tab turns active, not on the frame it
            // activates.
            yield return null;

            var friendRow = tab.RecommandFriendListPanel.Rows.FirstOrDefault();
            if(friendRow == null)
            {
                TriggerAbortedEvent("There is no recommandable friend.");
                yield break;
            }

            TargetPointer.SetTarget(friendRow.RequestButton.gameObject);
            TargetPointer.TargetClickedEvent += (sender, args) => {
                TargetPointer.Deactivate();
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            };
            // The pointer is activated only after its target and click handler are set.
            TargetPointer.Activate();
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
