/// <summary>
/// Monster collection toggles: NONE, then common and boss, each tagged with a name.
/// </summary>
public enum ECollectBookMonsterToggleType {
    NONE,
    [GameObjectName("CommonMonster")]
    COMMON,
    [GameObjectName("BossMonster")]
    BOSS,
}
