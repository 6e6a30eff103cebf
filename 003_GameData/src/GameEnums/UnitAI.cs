
namespace GameEnums
{
    public enum UnitAISearchType
    {
        TIME,       // 시간 기반 반복 간격
        HIT,        // 적군 횟수
        NONE,       // 거리 기반[Check_MyRange ..]
        NULL_VAL,
        AttackCount,
    }

    /// <summary>
    /// The status entries come first, then the faction entries in the order ROYAL, UNDERDOG, DEL,
    /// BAZ, then the faction and role pairs in the order ROYAL, PORT, BAZ, UNDERDOG. None of these
    /// orders matches Region, so cast between them by name only.
    /// </summary>
    public enum UnitAIFirstTargetType
    {
        DOT_BLEED,              //1스택 이상 지속 대미지 출혈  
        DOT_POISON,             //1스택 이상 지속 대미지 중독  
        DOT_BURN,               //1스택 이상 지속 대미지 화상  
        CURSE,                  //D_Status == GUARD_DISABLE 1스택 이상 집중 해제 불가  
        SHACKLE,                //D_Status == WAIT 1스택 이상 구속
        DISARM,                 //D_NonTarget == HOST_ROSTER 1스택 이상 무장해제  
        CHARM,                  //D_Status == PAIR_ATK || D_NonTarget == PAIR_HOST_ATK 1스택 이상 매혹
        PUPPET,                 //D_NonTarget == OBTAIN_HOST_ATK 1스택 이상 사역
        STUN,                   //D_Status == STUN 스턴 중인 캐릭터  
        FEAR,                   //D_Status == FEAR 1스택 이상 공포 
        SLEEP,                  //D_Status == SLEEP 1스택 이상 수면 
        SHRINK,                 //D_Status == SHRINKING 1스택 이상 수축 
        ENLARGE,                //D_Status == GIGANTICING 1스택 이상 확대
        TAUNT,                  //D_Status == TAUNT 1스택 이상 도발 
        SILENCE,                //D_Mute == SILENCE 1스택 이상 침묵  
        /// <summary>
        /// The faction entries have no comments, and their names match Region without the R_
        /// prefix.
        /// </summary>
        ROYAL,
        UNDERDOG,
        DEL,
        BAZ,
        PORT,
        GOLDENDRAGON,
        OUTLAW,
        ROYAL_TNK,
        ROYAL_FLEX,
        ROYAL_SPT,
        PORT_TNK,
        PORT_FLEX,
        PORT_SPT,
        BAZ_TNK,
        BAZ_FLEX,
        BAZ_SPT,
        UNDERDOG_TNK,
        UNDERDOG_FLEX,
        UNDERDOG_SPT,
        GOLDENDRAGON_TNK,
        GOLDENDRAGON_FLEX,
        GOLDENDRAGON_SPT,
        DEL_TNK,
        DEL_FLEX,
        DEL_SPT,
        OUTLAW_TNK,
        OUTLAW_FLEX,
        OUTLAW_SPT,
        /// <summary>
        /// The role-only entries come after every faction and role pair. BOSS and PORTAL are unit
        /// kinds rather than statuses or factions.
        /// </summary>
        TNK,
        FLEX,
        SPT,
        BOSS,
        PORTAL,
        /// <summary>
        /// Both NONE and NULL_VAL exist here, and they are separate values.
        /// </summary>
        NONE,
        NULL_VAL,
        BATTLE,
    }

    /// <summary>
    /// This enum is applied after UnitAIFirstTargetType to choose among the candidates.
    /// </summary>
    public enum UnitAISecondTargetType
    {
        MOST_HP,                // 현재 HP가 가장 많은 유닛
        LEAST_HP,               // 현재 HP가 가장 적은 유닛
        MOST_MAX_HP,            // 최대 HP가 가장 많은 유닛           
        LEAST_MAX_HP,           // 최대 HP가 가장 적은 유닛            
        MOST_CUR_HP_RATE,       // 최대 HP 대비 HP비율이 가장 낮은 유닛
        LEAST_CUR_HP_RATE,      // 최대 HP 대비 HP비율이 가장 높은 유닛
        MOST_PWR,               // 현재 전투력이 가장 높은 유닛        
        LEAST_PWR,              // 현재 전투력이 가장 낮은 유닛
        MOST_AD,                // 현재 물리 공격력이 가장 높은 유닛(물리)
        LEAST_AD,               // 현재 물리 공격력이 가장 낮은 유닛(물리)
        MOST_AP,                // 현재 마법 공격력이 가장 높은 유닛(마법)
        LEAST_AP,               // 현재 마법 공격력이 가장 낮은 유닛(마법) 
        MOST_AD_DEF,            // 현재 물리 방어력이 가장 높은 유닛(물리)
        LEAST_AD_DEF,           // 현재 물리 방어력이 가장 낮은 유닛(물리)
        MOST_AP_DEF,            // 현재 마법 방어력이 가장 높은 유닛(마법)  
        LEAST_AP_DEF,           // 현재 마법 방어력이 가장 낮은 유닛(마법)
        MOST_AD_DOD,            // 현재 물리 회피력이 가장 높은 유닛(물리)
        LEAST_AD_DOD,           // 현재 물리 회피력이 가장 낮은 유닛(물리)
        MOST_AP_DOD,            // 현재 마법 회피력이 가장 높은 유닛(마법)
        LEAST_AP_DOD,           // 현재 마법 회피력이 가장 낮은 유닛(마법)  
        /// <summary>
        /// MOST_AD_OR_AP, BIGGEST, NEAREST, FARTHEST and RANDOM have no comments. Their meaning is
        /// not fixed here, so check where they are consumed before you change one.
        /// </summary>
        MOST_AD_OR_AP,
        TAUNT_SPECIAL,          //타깃이 SKILL 중 이라면 타깃 우선취급
        BIGGEST,
        NEAREST,
        FARTHEST,
        RANDOM,
        NULL_VAL,
        LAST_CAST_ABILITY_ENEMY,
        FRONT_UNIT,
        BACK_UNIT,
        MIN_POSITION_RANGE_DISTANCE,
        MAX_POSITION_RANGE_DISTANCE,
        MIN_TARGET_POSITION_RANGE_DISTANCE,
        MAX_TARGET_POSITION_RANGE_DISTANCE,
    }

    /// <summary>
    /// UNIT_LOGIC.csv에서 상호작용 연결을 위한 그룹화 enum
    /// </summary>
    public enum UnitLogicGroup
    {
        NORMAL,
        SHIRLEY,
        ERIKA,
        YOUNG,
        CLING,
        ORGEL,
        HELENA,
        CARMELITA,
        D9,
        SALVADOR,
        HEIDI,
        CARTER,
        LEONIDAS,
        NKAHO,
        SMIRE,
        BEATRICE,
        KING_LANG,
        MORIHWA,
        SHI_YAN,
        OJ,
        INGELS,
        DOPE,
        /// <summary>
        /// DOPE_SUBUNIT and the three NKAHO_PLANTS entries are their own groups, separate from DOPE
        /// and NKAHO.
        /// </summary>
        DOPE_SUBUNIT,
        YUSNA,
        HILL,
        URYU,
        MARINO,
        KATE,
        CARAWAY,
        HANNAH,
        NKAHO_PLANTS_GRAB,
        NKAHO_PLANTS_SPORE,
        NKAHO_PLANTS_FIRE,
        TUBA_MOB,
        DELIVERY_MOB,
        SMIRE_MOB,
        DASH_MOB,
        KING_SKULL_2_EVOL,
        EC_VICE,
        EC_TAHOM,
        EC_TONDOE,
        EC_BAZIK,
        EC_ORUDOMI,
        EC_RHNAHOM,
        NULL_VAL,
        BATI,
        ATK_SHORT_MELEE,
        UTIL_STATIC,
        KateBloodThirsty,
        MopSupport,
        UTIL_INSPECTOR,
        DEF_NEARLY_WALL,
        ATK_DOPESALD,
        Electronic,
        YUSNAG,
        SupportingFacility,
        SubUnitOBEM,
    }

    /// <summary>
    /// NONE has its own meaning here, covering slot-wide use, and is not an empty value. NULL_VAL
    /// is the unset value.
    /// </summary>
    public enum UnitSkillSelectType
    {
        HP,         // 많이 다친 HP 쪽으로 붙어서 스킬사용
        TIME,       // 스킬 사용 위치는 고정
        RANDOM,     // 특정조건 없이 바로 스킬 캐스팅
        ALLYDEAD,   // 아군 사망 시
        ENEMYDEAD,  // 적군 사망 시
        NONE,       // 스킬슬롯을 한 번에 사용할 때
        NULL_VAL,
        DEAD_RAW,
    }

    /// <summary>
    /// NONE is 0, which means no forced push. The two FORCE entries differ only in which way the
    /// push goes.
    /// </summary>
    public enum UnitPushType
    {
        NONE,
        FORCE_PUSH_TOWARD_ATTACKER,
        FORCE_PUSH_TOWARD_TARGET,
        NULL_VAL,
        Push,
        MoveUnit,
        Outward,
        Knockback,
    }

    public enum UnitMoveType
    {
        NORMAL,     // 전진 후 자리 찾아 다님
        ASSASSIN,   // 빠르게 테트리스 같은것 처럼 끼어들어감
        CARMELITA,
        NULL_VAL,
        Aggresive,
    }
}
