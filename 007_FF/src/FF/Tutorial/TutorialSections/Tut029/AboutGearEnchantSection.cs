/*
 * Guides the player to a worn gear icon of grade B or higher on the unit detail screen and waits
 * for it to be clicked. Proceed starts a coroutine that switches the detail view to its equipment
 * tab, waits a frame, picks the first qualifying icon, and lifts that slot's UI object onto
 * TargetBoard with the pointer placed over it. The click handler unsubscribes itself, restores the
 * slot's parent and advances. The next section is the last entry of NextTutorialSections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FF.Common;
using UI.Icons;
using UI.Unit;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FF.Tutorial.TutorialSections.Tut029
{
    public class AboutGearEnchantSection : TutorialSection
    {
        public GameObject TargetBoard;
        public GameObject Pointer;
        public Animator PointerAnimator;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
        }

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        public IEnumerator ProceedAsync()
        {
            var gameObjectName = "BattleSceneUI/MenuWinBase/UnitDetailInfo";
            var unitDetailInfo = GetComponent<UnitDetailInfo>(gameObjectName);
            // A missing component aborts the step (GetComponent reports it); any tab is switched to
            // equipment below.
            if (unitDetailInfo == null)
            {
                yield break;
            }

            var animator = unitDetailInfo.TabAnimator;
            // Every trigger on the tab animator is cleared first, so a trigger still pending from
            // earlier cannot compete with the Equipment trigger set next.
            foreach (var param in animator.parameters)
            {
                animator.ResetTrigger(param.name);
            }
            animator.SetTrigger(UnitDetailInfo.TabType.Equipment.ToString());

            // Waits one frame so the tab switch can take effect before the icons are read.
            yield return null;

            Icon targetIcon = null;
            var gearPart = default(GameEnums.GearPart);
            // Takes the first entry, in the order the icons are enumerated, whose gear grade is at
            // least B. Slots with no icon are skipped.
            foreach (var entry in unitDetailInfo.WornEquipInfo.GetGearIcons())
            {
                var icon = entry.Value;
                if (icon == null)
                {
                    continue;
                }

                var gearIcon = icon as GearIcon;
                var gearData =
                    Contexts.Meta.GD.Get<GameData.JsonObject.Gear>(gearIcon.GearID);
                if (gearData.GradeName < GameEnums.GradeName.B)
                {
                    continue;
                }
                gearPart = entry.Key;
                targetIcon = gearIcon;
                break;
            }

            const string equipParentPath = "BattleSceneUI/MenuWinBase/UnitDetailInfo/Bottom/Hero/Equipment/";
            // Maps each gear part to the hierarchy path of its slot under the equipment panel. The
            // chosen part is looked up here to find the object that is moved onto the tutorial
            // board.
            var paths = new Dictionary<GameEnums.GearPart, string>
                {
                    {GameEnums.GearPart.GA, equipParentPath + "CommonGear/GearWeapon"},
                    {GameEnums.GearPart.GB, equipParentPath + "CommonGear/GearArmor"},
                    {GameEnums.GearPart.GC, equipParentPath + "CommonGear/GearAccessory"},
                }
            ;
            // If no icon qualified, targetIcon stays null and the step aborts.
            if (targetIcon == null)
            {
                TriggerAbortedEvent("Failed to find gear of grade B or above.");
                yield break;
            }
            var path = paths[gearPart];
            var target = _toolkit.GetUIRoot().transform.Find(path);
            var oldParent = target.transform.parent;
            // Reparenting onto TargetBoard lifts the slot onto the tutorial overlay. oldParent is
            // kept so the click handler can put it back.
            target.transform.SetParent(TargetBoard.transform);
            Pointer.transform.position = target.transform.position;
            PointerAnimator.SetTrigger("Touch");

            void OnClickTarget(PointerEventData ev)
            {
                targetIcon.PointerClickEvent.RemoveListener(OnClickTarget);
                // Passing true keeps the slot at the same world position when it returns to its
                // original parent.
                target.transform.SetParent(oldParent, true);
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }

            targetIcon.PointerClickEvent.AddListener(OnClickTarget);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.LastOrDefault();
        }
    }
}
