/*
 * Switches the manage-friend tab among its sub tabs: when a toggle is selected, its callback
 * activates the matching container in SutTabContainers and deactivates the rest. Each time the tab
 * is enabled after Start, it resets to the recommend sub tab and marks the default toggle selected
 * without raising that toggle's callback.
 */
using UI.BaseAnimationToggleComponents;
using UI.ButtonComponents;

using System.Collections.Generic;
using UnityEngine;

using FF;
using UI.FriendMenuComponents.ManageFriendTabComponents;

namespace UI.FriendMenuComponents
{
    public class ManageFriendTab : MonoBehaviour
    {
        private     bool                    _isInitialized = false;
        
        // toggle
        public      BaseToggle              DefaultSubTabToggle;
        [SerializeField]
        public      List<SubTabEntry>       SutTabContainers;


        /* unity methods */
        public void Start()
        {
            // Unity calls OnEnable before Start on first activation, while this flag is still
            // false, so that call returns early. Start sets the flag and calls OnEnable itself to
            // do the first reset.
            _isInitialized = true;
            OnEnable();
        }

        private void OnEnable()
        {
            if( !_isInitialized )
            {
                return;
            }

            // Without notify, the toggle's state-changed callback doesn't fire, so the sub tab is
            // switched only once, by the next line.
            DefaultSubTabToggle.SetToggleStateWithoutNotify( ToggleState.Selected );
            ActivateSubTab( SubTabType.RecommandFriend );
        }

        // private
        private void ActivateSubTab(SubTabType subTabType)
        {
            // Entries of the given type are activated and every other entry is deactivated;
            // entries sharing a type all get the same state.
            SutTabContainers.ForEach( container => container.SubTab.SetActive( container.SubTabType == subTabType ) );
        }


        // toggle listeners
        public void OnRecommandFriendToggleStateChanged( ToggleState state )
        {
            // Deselection is ignored; only a selection switches sub tabs.
            if( state == ToggleState.Selected )
            {
                ActivateSubTab( SubTabType.RecommandFriend );
            }
        }

        public void OnSearchFriendToggleStateChanged( ToggleState state )
        {
            if( state == ToggleState.Selected )
            {
                ActivateSubTab( SubTabType.SearchFriend );
            }
        }

        public void OnRequestListToggleStateChanged( ToggleState state )
        {
            if( state == ToggleState.Selected )
            {
                ActivateSubTab( SubTabType.RequestList );
            }
        }

        public void OnRequestReceivedToggleStateChanged( ToggleState state )
        {
            if( state == ToggleState.Selected )
            {
                ActivateSubTab( SubTabType.ReceivedRequest );
            }
        }
    }
}
