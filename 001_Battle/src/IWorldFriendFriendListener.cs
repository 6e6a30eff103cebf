/*
 * Declares a callback taking a WorldEntity and a Friend value.
 */
using Entitas;
using FF.Res;

public interface IWorldFriendFriendListener
{
    void OnWorldFriendFriend(WorldEntity entity, Friend value);
}
