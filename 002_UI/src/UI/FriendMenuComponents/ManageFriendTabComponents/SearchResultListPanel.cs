/*
 * Base for search-result lists. SetPLGaUIDs stores the players to show and rebuilds the list, and
 * subclasses call OnRequestFriendEvent to forward a row's friend request to subscribers such as
 * SearchFriendTab.
 */
using System;
using System.Collections.Generic;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public abstract class SearchResultListPanel : FriendListPanel
    {
        protected IEnumerable<string> _plGaUIDs;
        public event EventHandler<RequestFriendEventArgs> RequestFriendEvent;

        /// <summary>
        /// 표시할 유저들을 탐색하고 호출해주세요
        /// </summary>
        public void SetPLGaUIDs(IEnumerable<string> plGaUIDs)
        {
            _plGaUIDs = plGaUIDs;
            UpdateList();
        }

        protected void OnRequestFriendEvent(object sender, RequestFriendEventArgs eventArgs)
        {
            RequestFriendEvent.Invoke(sender, eventArgs);
        }
    }
}
