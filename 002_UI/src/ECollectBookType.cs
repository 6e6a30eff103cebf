/// <summary>
/// Collection book screens, from the main list through the unit, tree, gear, relic and monster
/// books. Every member except NONE carries a GameObjectName string, such as "EquipmentCollectBook"
/// for GEAR_COLLECT_BOOK.
/// </summary>
public enum ECollectBookType {
    NONE,
    [GameObjectName("CollectBookList")]
    COLLECT_BOOK_MAIN_ENTRY,
    [GameObjectName("UnitCollectBook")]
    UNIT_COLLECT_BOOK,
    [GameObjectName("UnitCollectBookTree")]
    UNIT_COLLECT_BOOK_TREE,
    [GameObjectName("EquipmentCollectBookList")]
    GEAR_COLLECT_ENTRY,
    [GameObjectName("EquipmentCollectBook")]
    GEAR_COLLECT_BOOK,
    [GameObjectName("RelicCollectBook")]
    RELIC_COLLECT_BOOK,
    [GameObjectName("MonsterCollectBook")]
    MONSTER_COLLECT_BOOK,
}
