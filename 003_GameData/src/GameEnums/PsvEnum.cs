using System;
using System.Collections.Generic;

/// <summary>
/// 패시브 관련 enum 정리
/// </summary>
namespace GameEnums
{
    /// <summary>
    /// 패시브 타입
    /// </summary>
    public enum PsvType
    {
        SELF,
        ALIGN,
        ELEMENT,
        PARTY,
    }

    /// <summary>
    /// 패시브 효과 타입
    /// </summary>
    public enum PassiveEffectType
    {
        STAT,                   // 직접 스탯 조절형 * List 1개로 단순 구현
        LASTING_HEAL,           // 지속형 회복 (일정간격으로 Recovery)
        IMMUNE,                 // 면역 계수 (*면역종류,  *면역률) ::: 1)특정 CC기 (면역 계수 1,    0~1.0f)
                                //                                    2)특정 행동불가 (*행동 종류,    0~1.0f)
        ATK_VAMP,               // 공격 시 회복 (%)
        ATK_STUN,               // 공격 시 스턴
        ATK_CC,                 // 공격 시 CC
        ATK_ALL_REMOVE_BUFF,    // 공격 시 아군 버프 전부 제거
        ATK_RCVY_DSP,           // 공격 시 특정 버프/디버프 회복/해제
        ATK_ACTIVE_EFFECT,      // 공격 시 효과 발동
        HIT_ACTIVE_EFFECT,      // 피격 시 효과 발동 Immune, Shield제외
        HIT_HEAL,               // 피격 시 체력회복
        HIT_STUN,               // 피격 시 스턴
        HIT_CC,                 // 피격 시 CC
        CC_TIME,                // CC기 지속 시간 조정
        BUFF_TIME,              // '버프기' 지속 시간 조정 [Defence, Guard, Taunt, Shield, Critical_Up, Immune,  Haste, Acceleration, StatUp]
        DEBUFF_TIME,            // '디버프 기' 지속 시간 조정 [Duplication, Decline, Feeble, Stat_Down]
        ATK_ADD_AD,             // 물리대미지 일정량 추가 피해
        ATK_ADD_AP,             // 마법 대미지 일정량 추가 피해
        ATK_PUSH,               // 공격시 넉백
        ATK_TWICE,              // 2회 공격 확률
        ATK_IG_AD_DEF,          // 물리 방어력 무시 계수
        ATK_IG_AP_DEF,          // 마법 방어력 무시 계수
        ATK_IG_TOTAL_DEF,       // 방어력 무시 계수
        HIT_THORN,              // 데미지 반사
        ATK_COOLTIME_RESET,     // 쿨타임리셋
        GLOBAL_SKILL,           // 스킬 발동 (여러가지 타입 Ex. 아군버프, 적 디버프 등)
        LEGEND,                 // 일정 조건마다 무적 + 쿨타임 감소, 전투 시작 and 조건스택마다 초기화
        CRIR_DECREASE,          // 피격 시 치명타율 ↓
        CRID_DECREASE,          // 피격 시 치명타피해 ↓
        STUN_DECREASE,          // 스턴 시간 (*감소량)
        PUSH_DECREASE,          // 넉백 거리 (*감소량)
        PERSEVERE,              // 일정 횟수까지 사망할 때마다 무적 + 쿨타임 반도
        OFD_HP_RECOVER,         // 일반 던전에서 회복
        OFD_COOL_REDUCE,        // 일반 던전에서 쿨타임 단축
        OFD_REVIVE,             // 일반 던전에서 부활
        REWARD,                 // 보상 증가 [Event, ASSAULT, CLASH, Rare Dungeon]
        TRIGGER,                // 일정 조건마다 발동
        NKAHO_TOKEN,            // 전투 소지 토큰 현황에 따라서 추가 스탯 및 효과 발동
        AURA,
        /// <summary>
        /// These entries were appended after AURA, so the earlier effect types keep the values they
        /// already had.
        /// </summary>
        ATK_HP_BELOW,   // 체력비율 기준 충족 시 대미지 * 배율
        LOSE_HP,        // ME_COMMON.xunit.MaxHp의 비율로 Recovery 대미지
        ATK_HP_TRUE_DMG,
        DECK_COOLTIME,
        /// <summary>
        /// Keep NULL_VAL last. A new effect type goes above it so that no existing value moves.
        /// </summary>
        NULL_VAL,               // NULL Val
        TRIGGER_OFD,
        TRIGGER_SCF,
        AddRewardValuBuff,
    }

    /// <summary>
    /// 패시브 니무입 별 대상 타입
    /// </summary>
    /// <meta>
    /// csv => TargetType
    /// tpye => PsvEffTargetType
    /// </meta>
    public enum PsvEffTargetType
    {
        /// <summary>
        /// ANY is 0, so the default value of a field of this type means no target restriction.
        /// </summary>
        ANY,
        S_TNK,
        S_FLEX,
        S_SPT,
        R_ROYAL,
        R_UNDERDOG,
        R_DEL,
        R_BAZ,
        R_PORT,
        R_GOLDEN,
        R_OUTLAW,
        /// <summary>
        /// The faction and role pairs here are ordered ROYAL, PORT, BAZ, UNDERDOG, while
        /// PsvEffUseType orders them ROYAL, UNDERDOG, BAZ, PORT. The same name therefore has
        /// different numbers in the two enums.
        /// </summary>
        RS_ROYAL_TNK,
        RS_ROYAL_FLEX,
        RS_ROYAL_SPT,
        RS_PORT_TNK,
        RS_PORT_FLEX,
        RS_PORT_SPT,
        RS_BAZ_TNK,
        RS_BAZ_FLEX,
        RS_BAZ_SPT,
        RS_UNDERDOG_TNK,
        RS_UNDERDOG_FLEX,
        RS_UNDERDOG_SPT,
        RS_GOLDENDRAGON_TNK,
        RS_GOLDENDRAGON_FLEX,
        RS_GOLDENDRAGON_SPT,
        RS_DEL_TNK,
        RS_DEL_FLEX,
        RS_DEL_SPT,
        RS_OUTLAW_TNK,
        RS_OUTLAW_FLEX,
        RS_OUTLAW_SPT,
        M_BOSS,
        M_ELITE,
        M_NORMAL,
        NULL_VAL,
        ArcherUnit,
        RegionL2AUnit,
        RegionL2BUnit,
        RegionR2AUnit,
        RegionR2BUnit,
        RegionL3Unit,
        RegionL4Unit,
        RegionR4Unit,
        Center1Supporter,
        Center1Blocker,
        Center1Archer,
        Center2Supporter,
        Center2Blocker,
        Center2Archer,
        Middle1Supporter,
        Middle1Blocker,
        Middle1Archer,
        Middle2Supporter,
        Middle2Blocker,
        Middle2Archer,
        Center3Supporter,
        Center3Blocker,
        Center3Archer,
        Middle3Supporter,
        Middle3Blocker,
        Middle3Archer,
        Center4Supporter,
        Center4Blocker,
        Center4Archer,
        MonsterNest,
    }

    /// <summary>
    /// 패시브 컨텐츠별 타입
    /// </summary>
    public enum PsvEffContentType
    {
        ANY,            // 모두
        IDLE,           // 시간주문서 던전
        ROOM,           // 단기 던전
        ABYSS,          // 심연의 메아리
        INCIDENT_DPS,   // 특별 돌발 DPS 던전
        INCIDENT_SLIME, // 특별 돌발 점액질 던전
        INCIDENT_DEF,   // 특별 돌발 방어 던전
        NM_ALLY,        // 악몽 (아군)
        NM_ENEMY,       // 악몽 (적군)
        ASSAULT,        // 참공 / 정예몬스터 공략
        CLASH,          // 격돌
        NULL_VAL,
        COLOSSEUM,
    }

    /// <summary>
    /// 일반 던전에서 보상별 증가 feature
    /// </summary>
    public enum PsvEffRewardFeature
    {
        IDLE,               // 시간 주문서
        UNIT_DISASSEM,      // 유닛 분해 획득량 증가
        INCIDENT,           // 특별 돌발 적용
        SCALED_REWARD,      // 레벨비례로 획득량 계산
        ADD_REWARD_VALU,    // 일반 보상에 추가
        MARKET_DISCOUNT,    // 상점 할인
        ASMT_QUEST_BONUS,
        NULL_VAL,
        UnlockMarketType,
        NightmareDropAddition,
        TDAssaultClash,
    }

    /// <summary>
    /// 일반 던전에서 보상별 type
    /// </summary>
    public enum PsvEffRewardType
    {
        gold,
        crystal,
        essence,
        pct1,
        pct1_2,
        pct2,
        pct3,
        pct4,
        pct4_2,
        pct5,
        disassemRewardPct,
        inci_dps,
        inci_slime,
        inci_def,
        ASSAULT_dungeoncoin,
        CLASH_dungeoncoin,
        ASSAULT_regioncoin,
        CLASH_regioncoin,
        NIGHTMARE_dungeoncoin,
        NIGHTMARE_WEEK_MOON_STONE_RARE,
        marketDiscountPct,
        NULL_VAL,
        EmbassyUnlockMarketType,
        CommonReward,
    }

    #region Stat
    /// <summary>
    /// 스탯 Type enum (값)
    /// </summary>
    public enum StatTypeEnum
    {
        AD,                // 공격력
        AD_DEF,            // 물리방어력
        AD_DOD,            // 물리회피력
        AD_RES,            // 물리저항력
        AP,                // 마법공격력
        AP_DEF,            // 마법방어력
        AP_DOD,            // 마법회피력
        AP_RES,            // 마법저항력
        HP,                // 체력
        CRIR,              // 크리티컬(치명타 확룔)
        CRID,              // 크리티컬 대미지
        MSPD,              // 이동속도
        ADLY,              // 공격지연
        HP_RESTORE,        // 체력 회복량
        HEAL_INC,        // 체력 회복량 깍
        COOL,              // 스킬쿨
        RAN,               // 공격거리

        AD_HIT,            // 물리명중
        AP_HIT,            // 마법명중
        AD_IG_DEF,         // 물리방어력 무시
        AP_IG_DEF,         // 마법방어력 무시
        AD_AMP,            // 물리대미지 증폭
        AP_AMP,            // 마법대미지 증폭
        AD_PENE,         // 방어무시
        AP_PENE,         // 방어무시
        AD_DMG_REDUCE,     // 물리 피해 감소 방어력에 영향받지않는 고정수치
        AP_DMG_REDUCE,     // 마법 피해 감소 방어력에 영향받지않는 고정수치
        CRID_RES,          // 치명타 저항

        TOTAL_ATK,         // 총 공격력
        TOTAL_DEF,         // 총 방어력
        TOTAL_DOD,         // 총 회피
        TOTAL_RES,         // 총 저항
        TOTAL_HIT,         // 총 명중
        TOTAL_PENE,      // 총 방어무시
        TOTAL_AMP,         // 총 증폭
        TOTAL_IG_DEF,      // 총 방어무시
        TOTAL_DMG_REDUCE,  // 총 피해감소

        NULL_VAL,
        DefDmgPct,
        ADDEDCOSTREG,
    }

    /// <summary>
    /// 스탯 퍼센트 관련 (값)
    /// </summary>
    /// <meta>
    /// 값 변경 하면 안됨!!
    /// </meta>
    public enum StatTypeEnumPct
    {
        AD_AMP,            // 물리대미지 증폭
        AD_DMG_REDUCE,     // 물리피해 감소
        AD_DOD,            // 물리회피력
        AD_HIT,            // 물리명중
        AD_IG_DEF,         // 물리방어력 무시
        AD_PENE,         // 방어무시
        AD_RES,            // 물리저항력
        ADLY,              // 공격지연
        AP_AMP,            // 마법대미지 증폭
        AP_DMG_REDUCE,     // 마법피해 감소
        AP_DOD,            // 마법회피력
        AP_HIT,            // 마법명중
        AP_IG_DEF,         // 마법방어력 무시
        AP_PENE,         // 방어무시
        AP_RES,            // 마법저항력
        COOL,              // 스킬쿨
        CRID_RES,          // 치명타 저항
        CRID,              // 크리티컬 대미지
        CRIR,              // 크리티컬(치명타 확률)
        HEAL_INC,          // 회복량 증가
        TOTAL_AMP,         // 총 증폭
        TOTAL_DMG_REDUCE,  // 총 피해감소
        TOTAL_DOD,         // 총 회피
        TOTAL_HIT,         // 총 명중
        TOTAL_IG_DEF,      // 총 방어무시
        TOTAL_PENE,      // 총 방어무시
        TOTAL_RES,         // 총 저항
    }

    /// <summary>
    /// 스탯 증감량 적용 방식 enum
    /// </summary>
    /// <meta>
    /// value_applyType에 들어가는 값
    /// ABS와 RATE는 자간 위치 변경 불가
    /// </meta>
    public enum StatApplyTypeEnum
    {
        RATE,
        ABS,
        NULL_VAL,
    }
    #endregion

    /// <summary>
    /// 기본 효과 사용 타입
    /// </summary>
    public enum PsvEffUseType
    {
        SELF,
        PARTY_ALL,
        S_TNK,
        S_FLEX,
        S_SPT,
        R_ROYAL,
        R_UNDERDOG,
        R_BAZ,
        R_PORT,
        R_GOLDEN,
        R_DEL,
        R_OUTLAW,
        /// <summary>
        /// There is no NO_R_OUTLAW, even though R_OUTLAW exists above.
        /// </summary>
        NO_R_ROYAL,
        NO_R_UNDERDOG,
        NO_R_DEL,
        NO_R_BAZ,
        NO_R_PORT,
        NO_R_GOLDEN,
        RS_ROYAL_TNK,
        RS_ROYAL_FLEX,
        RS_ROYAL_SPT,
        RS_UNDERDOG_TNK,
        RS_UNDERDOG_FLEX,
        RS_UNDERDOG_SPT,
        RS_BAZ_TNK,
        RS_BAZ_FLEX,
        RS_BAZ_SPT,
        RS_PORT_TNK,
        RS_PORT_FLEX,
        RS_PORT_SPT,
        RS_GOLDENDRAGON_TNK,
        RS_GOLDENDRAGON_FLEX,
        RS_GOLDENDRAGON_SPT,
        RS_DEL_TNK,
        RS_DEL_FLEX,
        RS_DEL_SPT,
        RS_OUTLAW_TNK,
        RS_OUTLAW_FLEX,
        RS_OUTLAW_SPT,
        /// <summary>
        /// GLOBAL sits after all the faction and role entries and just before NULL_VAL.
        /// </summary>
        GLOBAL,
        NULL_VAL,
    }

    /// <summary>
    /// 패시브 적용 타입
    /// </summary>
    public enum PsvEffApplyType
    {
        SELF,
        ALLY_ALL,
        SELF_ALLY_RANDOM,
        SELF_ALLY_BAZ,
        SELF_ALLY_ROYAL,
        SELF_ALLY_UNDERDOG,
        SELF_ALLY_GOLDEN,
        SELF_ALLY_PORT,
        SELF_ALLY_DEL,
        SELF_ALLY_TNK,
        SELF_ALLY_FLEX,
        SELF_ALLY_SPT,
        SELF_AND_ALLY_RANDOM,
        SELF_WITHOUT_ALLY_RANDOM,
        SELF_ALLY_HPLOW,
        SELF_ALLY_ADLOW,
        SELF_ENEMY_TAUNT_SPECIAL,
        SELF_ENEMY_RANDOM,
        SELF_ENEMY_HPHIGH,
        SELF_ENEMY_ADDEF_LOW,
        SELF_ENEMY_APDEF_LOW,
        /// <summary>
        /// From TARGET onward, the entries select around the attacked unit instead of the owner.
        /// </summary>
        TARGET,
        ENEMY_ALL,
        TARGET_ENEMY_RANDOM,
        TARGET_ENEMY_TNK,
        TARGET_ENEMY_FLEX,
        TARGET_ENEMY_SPT,
        TARGET_AND_ENEMY_RANDOM,
        TARGET_ENEMY_HPLOW,
        TARGET_ENEMY_ADLOW,
        TARGET_ENEMY_ADDEF_HIGH,
        TARGET_ENEMY_APDEF_HIGH,
        NULL_VAL,
        ALLY_ALL_BY_RANGE,
        ALLY_ALL_FRONT_ROW_BY_RANGE,
        ALLY_ALL_MID_ROW_BY_RANGE,
        ALLY_ALL_BACK_ROW_BY_RANGE,
        ALLY_ALL_DPS_POSITION_BY_RANGE,
        ALLY_ALL_SOLIDER_POSITION_BY_RANGE,
        ALLY_ALL_SUPPORT_POSITION_BY_RANGE,
        ALLY_ALL_ATTACKER_BY_RANGE,
        ALLY_ALL_DEFENDER_BY_RANGE,
        ALLY_ALL_SUPPORT_BY_RANGE,
        OTHER_ALLY_ALL_BY_RANGE,
        OTHER_ALLY_ALL_FRONT_ROW_BY_RANGE,
        RECENTLY_CAST_ABILITY_UNIT,
        FRONT_UNIT,
        BEHIND_UNIT,
        ENEMY_LAST_ATTACK_UNIT,
        ALLY_ALL_EXCEPT_RECENTLY_ATTACK_AND_SELF_BY_RANGE,
        ALLY_CLOSEST_BY_RANGE,
        ALLY_FARTHEST_BY_RANGE,
        ENEMY_ALL_BY_RANGE,
        ENEMY_ALL_ATTACKER_BY_RANGE,
        ENEMY_ALL_DEFENDER_BY_RANGE,
        ENEMY_ALL_SUPPORT_BY_RANGE,
        OTHER_ENEMY_ALL_BY_RANGE,
        RECENTLY_CAST_ABILITY_UNIT_TARGET,
        FRONT_UNIT_TARGET,
        ENEMY_CLOSEST_BY_RANGE,
        ENEMY_FARTHEST_BY_RANGE,
    }

    /// <summary>
    /// 기본 효과 대상 레이어
    /// </summary>
    public enum PsvEffRangeType
    {
        CIRCLE,
        FRONT,
        NULL_VAL,
    }

    /// <summary>
    /// 기본 효과 각성 회복/정화 타입
    /// </summary>
    public enum PsvEffRecoveryDispelType
    {
        DISPEL_1,
        DISPEL_ALL,
        RECOVERY_1,
        RECOVERY_ALL,
        NULL_VAL,
        DispelBuff,
        DispelDebuff,
    }

    /// <summary>
    /// 회복 타입
    /// </summary>
    public enum RecoveryType
    {
        RECOVERY_ALL,
        RECOVERY_ONE,
        RECOVERY_REPEAT,
        RECOVERY_DOT_DMG_BLEED,
        RECOVERY_DOT_DMG_POISON,
        RECOVERY_DOT_DMG_BURN,
        RECOVERY_DOT_DMG_BLEED_REPEAT,
        RECOVERY_DOT_DMG_POISON_REPEAT,
        RECOVERY_DOT_DMG_BURN_REPEAT,
        Recovery,
        Cure,
        RECOVERY_DEBUFF,
        None,
        RECOVERY_BLEED = RECOVERY_DOT_DMG_BLEED,
        RECOVERY_BURN = RECOVERY_DOT_DMG_BURN,
        RECOVERY_POISON = RECOVERY_DOT_DMG_POISON,
    }

    /// <summary>
    /// 상점 패스 보상 타입
    /// </summary>
    public enum ShopPassRewardType
    {
        Free,
        Paid,
        /// <summary>
        /// NULL_VAL is pinned to 99, so Free stays 0 and Paid stays 1. New members placed before
        /// NULL_VAL take 2, 3 and so on without touching it.
        /// </summary>
        NULL_VAL = 99,
    }
    /// <summary>
    /// 던전유형
    /// </summary>
    /// <meta>
    /// csv => DungeonData -> d_type
    /// type => RoomType
    /// </meta>
    public enum RoomType
    {
        INCIDENT,
        ASSAULT,
        ABYSS,
        CLASH,
        NIGHTMARE,
        ECIPSE,
        NONE,
    }

    /// <summary>
    /// 타임 던전 enum (배율 포함)
    /// </summary>
    public enum TimedDgnType
    {
        INCIDENT,
        ASSAULTCLASH,
        ABYSS,
        NIGHTMARE,
        ECIPSE,
        NONE,
        FIELDAVOID,
        DPS,
        CLASH_OFF,
    }

    /// <summary>
    /// 트리거류 enum
    /// </summary>
    public enum PsvEff_TRIGGER_ConditionType
    {
        START_BTL,
        AFTER_TIME,
        TIME_LOOP,
        SELF_SKILL,
        ALLY_SKILL,
        ENEMY_SKILL,
        ALLY_DEAD,
        ENEMY_DEAD,
        /// <summary>
        /// HP_BELOW uses PsvEff_TRIGGER_CondHPUnitType to choose whose HP is checked.
        /// </summary>
        HP_BELOW,
        BTL_DECK_JOIN,
        NULL_VAL,
        DURATION_DAMAGE_COUNT,
        DURATION_TIMER,
    }

    /// <summary>
    /// 트리거류 필요 HP체크 유닛형 타입 enum
    /// </summary>
    public enum PsvEff_TRIGGER_CondHPUnitType
    {
        ANY,
        S_TNK,
        S_FLEX,
        S_SPT,
        R_ROYAL,
        R_UNDERDOG,
        R_DEL,
        R_BAZ,
        R_PORT,
        R_GOLDEN,
        R_OUTLAW,
        SELF,
        TARGET,
        NULL_VAL,
    }

    /// <summary>
    /// 트리거류 스킬 대상형 타입 enum
    /// </summary>
    public enum PsvEff_TRIGGER_TargetType
    {
        ANY,
        S_TNK,
        S_FLEX,
        S_SPT,
        R_ROYAL,
        R_UNDERDOG,
        R_DEL,
        R_BAZ,
        R_PORT,
        R_GOLDEN,
        R_OUTLAW,
        RANDOM_1,
        NULL_VAL,
    }

    /// <summary>
    /// 패시브 효과 텍스트 타입 enum
    /// </summary>
    public enum PsvEffTextType
    {
        Name,
        Desc,
    }
}
