namespace GameEnums
{
    /// <summary>
    /// 유닛 팀 구분
    /// </summary>
    public enum TeamType
    {
        User,           // 아군
        Enemy,          // 적군
    }

    /// <summary>
    /// 진영
    /// </summary>
    /// <meta>
    /// 값 변경 하면 안됨 enum으로 ME_COMMON.region가 나오는게 아니라 언데그가 나옴
    /// </meta>
    public enum Region
    {
        ROYAL,            // 레드
        UNDERDOG,         // 블루
        BAZ,              // 블랙
        PORT,             // K
        GOLDENDRAGON,     // G
        DEL,              // 그린
        OUTLAW,           // 보라
        NONE,
        NULL_VAL,       
        ALL,
        Colony1,
        Colony2,
        Colony1R,
        Colony2R,
        Center1,
        Center2,
        Center2R,
        Corn,
        Starlight,
        FRONT,
        MID,
        BACK,
        CENTER_DPS,
        LEFT_SOLIDER,
        RIGHT_SUPPORT,
        YGGD2000,
        Valencia,
        Center,
        ONCE,
        Chambers,
        Slums,
        Rp_Count,
        EXLORE,
        Humanity,
        Spirit,
        Devil,
        Nature,
        Technic,
        RpgWorld,
    }

    /// <summary>
    /// 포지션
    /// </summary>
    public enum Specialty
    {
        TNK,           // 탱커
        FLEX,          // 플렉스
        SPT,           // 서포터
        NONE,
        Ranged,
        DRAGON,
        UNDEAD,
        BEAST,
        DIVINE,
        Extra,
    }

    /// <summary>
    /// 패치 부위 인덱스
    /// </summary>
    public enum RelicPart
    {
        RA,
        RB,
        RC,
    }
}
