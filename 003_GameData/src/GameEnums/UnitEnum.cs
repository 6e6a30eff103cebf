namespace GameEnums
{
    /// <summary>
    /// 유닛 팀 구분
    /// </summary>
    public enum TeamType
    {
        User,           // 아군
        Enemy,          // 적군
        NONE,
        Player = User,
        ENEMY = Enemy,
        USER = User,
        PLAYER = User,
        Blue = User,
        Ally = User,
        Left = User,
        Right = Enemy,
        T1 = User,
        ALLY = User,
        Partner = User,
        LEFT = User,
        Hostile = Enemy,
        Red = Enemy,
        T2 = Enemy,
        RIVAL = Enemy,
        moSys = Enemy,
        RIGHT = Enemy,
        Small = User,
        TEAM_1 = User,
        OPPO = Enemy,
        CPU = Enemy,
        Monster = Enemy,
        Type0 = User,
        Mine = User,
        Attacker = User,
        RED = Enemy,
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
        DEFAULT,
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
        None = NONE,
        All = ALL,
        none = NONE,
        GLOBAL = ALL,
        ALLSTAR = ALL,
        all = ALL,
        Invalid = NULL_VAL,
        Del = DEL,
        Baz = BAZ,
        Port = PORT,
        GoldenDragon = GOLDENDRAGON,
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
        Attack = FLEX,
        Defence = TNK,
        ATK = FLEX,
        DEF = TNK,
        SP = SPT,
        Strenth = TNK,
        Mind = FLEX,
        Dex = Ranged,
        DEFENSE = TNK,
        OFFENSE = FLEX,
        SUPPORT = SPT,
    }

    /// <summary>
    /// 패치 부위 인덱스
    /// </summary>
    public enum RelicPart
    {
        RA,
        RB,
        RC,
        First = RA,
        Middle = RB,
        Last = RC,
    }
}
