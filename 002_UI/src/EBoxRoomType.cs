/// <summary>
/// Four box-room kinds: riches, heroes, region and faithful boxes.
/// </summary>
public enum EBoxRoomType {
    RICHES_BOX,
    HEROES_BOX,
    REGION_BOX,
    FAITHFUL_BOX
}
