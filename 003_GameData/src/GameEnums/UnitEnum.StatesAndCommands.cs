using GameEnums;

namespace GameEnums
{
    /// <summary>
    /// 유닛의 커맨드 타입
    /// </summary>
    public enum UnitCombatState
    {
        Init,
        Move,
        Scarecrow,
        Attack,
        Disabled,
        Jump,
        ReturnJump,
        /// <summary>
        /// Digging_D9 belongs to one unit, yet it shares this enum with the general states.
        /// </summary>
        Digging_D9,
        SlotPointMove,
        MOVE = Move,
        None = Init,
        ATTACK = Attack,
        Moving = Move,
        DISABLED = Disabled,
        Combat = Attack,
        Digging = Digging_D9,
        JUMP = Jump,
    }

    /// <summary>
    /// 포탈 상태
    /// </summary>
    public enum PortalState
    {
        Combat,
        Dead,
    }

    /// <summary>
    /// Anim에서 이벤트를 주는 시점에 따른 커맨드 타입을 담은 enum
    /// </summary>
    public enum UnitAnimCommand
    {
        BeginAttack,
        CancelAttack,
        BeginSkill,
        SubUnitFire,
        D9_DigDown,
        D9_DigDown_Skill,
        D9_DigInUp,
        D9_DigOutUp,
        BEATRICE_Reclaim,
        BEATRICE_Skill2ndCancel,
        BEATRICE_Skill2ndProceed,
        LEONIDAS_StatueFinish,
        NKAHO_SkillGrab,
        NKAHO_SkillFire,
        NKAHO_SkillSpore,
        CARTER_SkillEffectFinish,
        KING_LANG_RunStart,
        KING_LANG_SkillReturn,
        YUSNA_EnhanceBuffStart,
        YUSNA_EnhanceBuffFinish,
        Play_Normal,
        Return,
        Share_KING_Return,
        Share_KING_LangPave2,
        Cut,
        AttachSkillFinish,
        YUSNA_ENHANCE_BUFF_FINISH = YUSNA_EnhanceBuffFinish,
    }

    /// <summary>
    /// Anim에서 이벤트를 주는 시점에 따른 커맨드 타입을 담은 enum
    /// Effect같은경우 Native단에서 처리하는게 효율적이라 MonoBehavior(FFSimulator)에 UnityAction으로 연결해줌
    /// </summary>
    public enum UnitEffectCommand
    {
        MeleeAttackHit,
        FireMissile,
        SubUnitFire,
        SkillAction,
        BattleDropped,
    }
}
