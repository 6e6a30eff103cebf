using System.Linq;
using UI.Icons;
using UI.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections.Tut028
{
    /// <summary>
    /// Moves the unit detail window to the equipment tab, finds the first worn gear of Rare grade
    /// or above, and waits for the player to tap it.
    /// </summary>
    public class AboutGearUpgradeSection : TutorialSection
    {
        public GameObject TargetBoard;
        // 터치 포인터 오브젝트
        public GameObject Pointer;
        // 터치 포인터의 애니메이터
        public Animator PointerAnimator;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
        }

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        public System.Collections.IEnumerator ProceedAsync()
        {
            // 유닛 정보 창을 찾는다.
            string path = "BattleSceneUI/MenuWinBase/UnitDetailInfo";
            var unitDetailInfoTransform = _toolkit.GetUIRoot().transform.Find(path);
            if (unitDetailInfoTransform == null)
            {
                TriggerAbortedEvent($"Failed to find object. Check below path.\n{path}");
                yield break;
            }

            var unitDetailInfo = unitDetailInfoTransform.GetComponent<UnitDetailInfo>();
            // A missing component aborts the step; any tab is switched to equipment below.
            if (unitDetailInfo == null)
            {
                TriggerAbortedEvent("Failed to find unit detail info component.");
                yield break;
            }

            var animator = unitDetailInfo.TabAnimator;
            // Clearing every trigger first keeps a queued trigger from a previous tab change from
            // firing after the Equipment trigger.
            foreach (var param in animator.parameters)
            {
                animator.ResetTrigger(param.name);
            }

            // 장비 탭으로 이동.
            animator.SetTrigger("Equipment");

            // 한 프레임 기다린다.
            yield return null;

            // 업그레이드 가능한 장비를 찾는다.
            Icon targetIcon = null;
            // Weapon is only the starting value; if no gear qualifies, the step aborts.
            GameEnums.GearPart targetGearPart = GameEnums.GearPart.GA;
            foreach (var icon in unitDetailInfo.WornEquipInfo.GetGearIcons())
            {
                var significantIcon = icon.Value;

                if (significantIcon == null)
                {
                    continue;
                }

                // Assumes every non-null icon in the worn gear list is a GearIcon.
                var gearIcon = significantIcon as GearIcon;

                var jGear = global::Contexts.Meta.GD.Get<GameData.JsonObject.Gear>(gearIcon.GearID);
                // Gear below Rare is skipped, so only Rare or better gear is offered as the
                // upgrade target.
                if (jGear.GradeName < GameEnums.GradeName.Rare)
                {
                    continue;
                }

                targetGearPart = icon.Key;
                targetIcon = gearIcon;

                break;
            }

            if (targetIcon == null)
            {
                TriggerAbortedEvent("Failed to find gear of Rare grade or above.");
                yield break;
            }

            // 장비 아이콘을 찾는다.
            string prefix = "BattleSceneUI/MenuWinBase/UnitDetailInfo/Bottom/Hero/Equipment/";
            var pathDic = new System.Collections.Generic.Dictionary<GameEnums.GearPart, string>() {
                {GameEnums.GearPart.GA, prefix + "CommonGear/GearWeapon"},
                {GameEnums.GearPart.GB, prefix + "CommonGear/GearArmor"},
                {GameEnums.GearPart.GC, prefix + "CommonGear/GearAccessory"},
            };
            // The slot path comes from the chosen gear part, so this table has to cover every part
            // GetGearIcons can return.
            var target = _toolkit.GetUIRoot().transform.Find(pathDic[targetGearPart]);

            // 부모를 인식할 수 없는 문제를 해결하기 위해 터치시에만 부모를 바꾼다.
            var oldParent = target.transform.parent;

            // Target 오브젝트가 다른 Canvas에 있어도 그려지도록 강제한다.
            target.transform.SetParent(TargetBoard.transform, true);

            // Pointer의 위치를 업그레이드 가능한 장비의 위치로 옮긴다.
            Pointer.transform.position = target.transform.position;

            PointerAnimator.SetTrigger("Touch");

            // 장비를 터치하면 실행되는 람다식.
            UnityAction<PointerEventData> trigger = null;
            trigger = (ev) =>
            {
                // The listener removes itself first so a second tap cannot run the step again.
                targetIcon.PointerClickEvent.RemoveListener(trigger);

                // Target 오브젝트를 원래대로 돌려놓는다.
                target.transform.SetParent(oldParent, true);

                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            };

            targetIcon.PointerClickEvent.AddListener(trigger);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.LastOrDefault();
        }
    }
}
