/*
 * A menu with two tabs switched by a pair of toggles. Each handler shows its own tab when its
 * toggle is selected and the other tab otherwise, and the back key closes the menu.
 */
using GameData.JsonObject;
using UnityEngine;

namespace UI
{
    public class FriendMenu : T1MenuUI
    {
        public GameObject MyFriendTab;
        public GameObject ManageFriendTab;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// Any state other than Selected shows the manage tab instead.
        /// </summary>
        public void OnMyFriendToggleStateChanged(BaseAnimationToggleComponents.ToggleState state)
		{
            MyFriendTab.SetActive(state == BaseAnimationToggleComponents.ToggleState.Selected);
            ManageFriendTab.SetActive(state != BaseAnimationToggleComponents.ToggleState.Selected);
        }

        public void OnManageFriendToggleStateChanged(BaseAnimationToggleComponents.ToggleState state)
        {
            MyFriendTab.SetActive(state != BaseAnimationToggleComponents.ToggleState.Selected);
            ManageFriendTab.SetActive(state == BaseAnimationToggleComponents.ToggleState.Selected);
        }
    }
}
