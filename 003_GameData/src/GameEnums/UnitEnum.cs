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
        NULL_VAL       
    }

    /// <summary>
    /// 포지션
    /// </summary>
    public enum Specialty
    {
        TNK,           // 탱커
        FLEX,          // 플렉스
        SPT,           // 서포터
        NONE
    }

    /// <summary>
    /// 패치 부위 인덱스
    /// </summary>
    public enum RelicPart
    {
        RA,
        RB,
        RC
    }
}
