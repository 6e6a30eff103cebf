/*
 * Points at the enchant tab's reinforce button. When it is clicked, the pointer is deactivated and
 * the tutorial advances. The next section is chosen at click time: the first configured one if the
 * enchant window reports it is ready to enchant, otherwise null. If the button or the enchant
 * window is missing, Proceed returns without activating anything.
 */
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI;
using UI.ButtonComponents;
using UI.GearDetailInfoPopup.Enchant;
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut029
{
    public class DoGearEnchantSection : TutorialSection
    {
        private TutorialSection _nextTutorialSection;
        public ManualClickableTargetPointer TargetPointer;

        public override void Proceed()
        {
            BaseButton enchantButton = GetComponent<BaseButton>(
                "BattleSceneUI/MenuWinBase/Enchant/ReinforcePanel/TabMenu/TabBtn/Btn_Reinforce");
            if (enchantButton == null)
            {
                return;
            }

            GearMagicEnchant enchant = GetComponent<GearMagicEnchant>(
                "BattleSceneUI/MenuWinBase/Enchant");
            if (enchant == null)
            {
                return;
            }

            TargetPointer.SetTarget(enchantButton.gameObject);
            TargetPointer.TargetClickedEvent += (sender, args) =>
            {
                TargetPointer.Deactivate();
                // Set before the event is triggered, so the choice is already in place for any
                // call to GetNextTutorialSection that follows.
                _nextTutorialSection = enchant.IsReadyToEnchant() ? NextTutorialSections.FirstOrDefault() : null;
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            };
            TargetPointer.Activate();
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
