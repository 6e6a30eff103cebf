/*
 * Battle-context component holding a single integer named FollowEID.
 */
using Entitas;

[Battle]
public sealed class FollowPositionComponent : IComponent
{
    public int FollowEID;
}
