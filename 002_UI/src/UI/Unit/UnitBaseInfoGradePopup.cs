/*
 * Shows a grade info popup with a button that leads to the temple. Initialize caches the unlock
 * helper and enables the button only when the temple content is unlocked and the hall building is
 * open. The click handler checks both conditions again, then clears the menu and modal stacks
 * before switching the bottom menu to the temple.
 */
using FF;
using UnityEngine;
using GameEnums;
using UnityEngine.EventSystems;
using FF.Events;

namespace UI.Unit
{
    public class UnitBaseInfoGradePopup : T2MenuUI
    {
        /// <summary>
        /// Set only in Initialize, so Initialize has to run before the button can be clicked.
        /// </summary>
        private UIContentsUnlockHelper s_kUnlockHelper;

        [SerializeField]
        private AnimationButton m_kGoToTempleButton;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void Initialize()
        {
            s_kUnlockHelper = UIContentsUnlockHelper.Instance;

            if(!s_kUnlockHelper.IsUnlockedContent(UnlockContentsType.VILLAGE_UI_TEMPLE_OPEN))
            {
                m_kGoToTempleButton.Interactable = false;
            }
            else if (!Contexts.World.IsVillageBuildingOpen(VillageBuildings.hall.ToString()))
            {
                m_kGoToTempleButton.Interactable = false;
            }
            else
            {
                m_kGoToTempleButton.Interactable = true;
            }
        }

        public void OnClickGoToTempleButton()
        {
            // Returns without acting when this call returns false for the temple content.
            if (!s_kUnlockHelper.TryShowToastMessageByLockContent(UnlockContentsType.VILLAGE_UI_TEMPLE_OPEN))
            {
                return;
            }                

            if (!Contexts.World.IsVillageBuildingOpen(VillageBuildings.hall.ToString()))
            {
                UIOpener.OpenToastMessage("LOCKED_TOUCH_UNLOCK_TEMPLE");
                return;
            }

            // Both UI stacks are cleared before the bottom menu is asked to go to the temple.
            GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>((handler, data) => handler.ClearMenuUIStack());
            GameInst.EventManager.TriggerEvent<IClearModalUIStackEventHandler>((handler, data) => handler.ClearModalUIStack());
            GameInst.EventManager.TriggerEvent<IBottomMenuEventHandler>((handler, data) => handler.ToggleBottomMenuVillageForceGoToTemple());
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Drops the cached helper reference when the popup is destroyed.
            s_kUnlockHelper = null;
        }
    }
}
