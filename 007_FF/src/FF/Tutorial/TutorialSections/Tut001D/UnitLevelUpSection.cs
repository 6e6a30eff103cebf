/*
 * Waits for the unit shown in UnitDetailInfo to reach RequireLevel. Proceed reads the unit's eid
 * and moves on at once if its follow level already meets the requirement. Otherwise it registers
 * this section as a level listener and points the selector at the level-up button. Each level
 * change calls OnWorldUnitFollowLevel, which unregisters the listener, fires the button's
 * pointer-up, hides the selector and moves on.
 */
using System;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut001D
{
    public class UnitLevelUpSection : TutorialSection, IWorldUnitFollowLevelListener
    {
        public ManualTargetSelector TargetSelector;
        public int RequireLevel;
        
        private int _unitEid;
        
        public void OnWorldUnitFollowLevel(WorldEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt value)
        {
            // With RequireLevel 5, a change to 4 returns and keeps listening, while a change to 5
            // or more ends the wait.
            if (value < RequireLevel)
            {
                return;
            }
            
            // The listener is removed before anything else, so a failure below still leaves no
            // listener behind.
            _toolkit.GetWorldContext().GetEntityWithId(_unitEid).RemoveWorldUnitFollowLevelListener(this, true);

            try
            {
                // Invoking PointerUpEvent with null event data runs the button's pointer-up
                // handlers without real input.
                GetComponent<UnitDetailInfo>("BattleSceneUI/MenuWinBase/UnitDetailInfo").LevelUpButton.TouchPanel.GetComponent<UI.TouchPanel>().PointerUpEvent.Invoke(null);
                TargetSelector.Deactivate();
            }
            catch (Exception e)
            {
                TriggerAbortedEvent(e.Message, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001D\UnitLevelUpSection.cs", 38);
                return;
            }

            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        public override void Proceed()
        {
            var unitDetailInfo = GetComponent<UnitDetailInfo>("BattleSceneUI/MenuWinBase/UnitDetailInfo");
            if (unitDetailInfo == null)
            {
                // Without a UnitDetailInfo the section neither proceeds nor aborts.
                return;
            }

            _unitEid = unitDetailInfo.GetUnitEid();
            var worldE = _toolkit.GetWorldContext().GetEntityWithId(_unitEid);
            
            // A unit already at or above RequireLevel skips the pointer and the listener
            // altogether.
            if (worldE.worldUnitFollowLevel.Value >= RequireLevel)
            {
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                return;
            }
            
            worldE.AddWorldUnitFollowLevelListener(this);
            
            try
            {
                TargetSelector.SetTarget(unitDetailInfo.LevelUpButton.gameObject);
                TargetSelector.Activate();
            }
            catch (Exception e)
            {
                TriggerAbortedEvent(e.Message, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001D\UnitLevelUpSection.cs", 68);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
