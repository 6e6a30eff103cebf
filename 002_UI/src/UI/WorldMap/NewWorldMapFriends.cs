using System.Linq;

namespace UI.WorldMap
{
    /// <summary>
    /// Friends on the world map: every field area flag of the map gets the connected friends whose
    /// field zone lies in its area (the flag sorts and places them).
    /// </summary>
    public static class NewWorldMapFriends
    {
        public static void ResettingFieldAreaFriend(this NewWorldMap map)
        {
            var friendUIDs = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities()
                .Where(f => f.HasFriendInfo() && f.GetFriendConnState() == GameEnums.FriendConnState.Connected)
                .Select(f => f.GetFriendOtherPlGaUID())
                .ToList();

            foreach (var flag in map.GetComponentsInChildren<FieldAreaFlag>(true))
            {
                var uidsInArea = friendUIDs
                    .Where(uid => Contexts.World.GetSocialUserEntity(uid).SocialFieldZone?.AreaNo == flag.AreaIndex)
                    .ToList();
                flag.InitializeFriend(uidsInArea, false);
            }
        }
    }
}
