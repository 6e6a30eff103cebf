/*
 * Points at the first icon in the enchant window's material grid and advances to the first next
 * section when that icon is clicked. With an empty grid it advances at once with no next section.
 * A failure while activating the pointer aborts the tutorial. The pointer is initialised in Init,
 * before Proceed uses it.
 */
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI;
using UI.GearDetailInfoPopup.Enchant;
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut029
{
    public class SelectEnchantMaterialSection : TutorialSection
    {
        public IconPointer TargetPointer;
        /// <summary>
        /// Null until Proceed's empty-grid path or the click handler sets it.
        /// </summary>
        private TutorialSection _nextTutorialSection;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            TargetPointer.Init(toolkit);
        }
        public override void Proceed()
        {
            GearMagicEnchant enchant = GetComponent<GearMagicEnchant>(
                "BattleSceneUI/MenuWinBase/Enchant");
            if (enchant == null)
            {
                return;
            }

            var iconSlots = enchant.GetIconGrid().GetIconSlots();
            int count = iconSlots.Count();

            // Zero slots means there is no material to point at, so the section moves on
            // immediately with null as its successor.
            if (count == 0)
            {
                _nextTutorialSection = null;
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                return;
            }

            // Takes the first slot in enumeration order, and that slot must hold an Icon.
            TargetPointer.Target = iconSlots.FirstOrDefault().Value.Icon.gameObject;
            TargetPointer.TargetClickedEvent += (sender, args) =>
            {
                TargetPointer.Deactivate();
                _nextTutorialSection = NextTutorialSections.FirstOrDefault();
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            };

            try
            {
                TargetPointer.Activate();
            }
            catch (System.Exception e)
            {
                TriggerAbortedEvent(e.Message);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
