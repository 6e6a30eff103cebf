/*
 * Manage-friend sub tabs in order: recommend, search, request list, received requests.
 */
namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public enum SubTabType
    {
        RecommandFriend,
        SearchFriend,
        RequestList,
        ReceivedRequest,
    }
}
