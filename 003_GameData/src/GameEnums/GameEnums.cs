/*
 * Game-wide enums for battle, skills, units, items, menus and social state. Most have no explicit
 * values, so each member's number is its position and inserting a member renumbers all that
 * follow; FriendConnState, GradeName, GearPart, ItemCategory and MarketBoxType pin theirs. Many
 * enums end in aliases that reuse an earlier value, which adds names but no distinct cases.
 */
namespace GameEnums
{
    #region static variables
    // hashtable에 저장되는 String key와 매칭. 변경되면 안됨

    public enum AATargetType
    {
        /// <summary>
        /// NULL_VAL is 3 and SingleTarget follows at 4, so NULL_VAL is not the last member.
        /// </summary>
        FOLLOW_ATK,
        SELF,
        RANGE,
        NULL_VAL,
        SingleTarget,
    }

    /// <summary>
    /// Values run 0 to 22 by position: the DOT damage kinds are 3 to 6, the removal kinds 9 to 13,
    /// NULL_VAL is 18 and four more follow it.
    /// </summary>
    public enum ActiveSkillEffectType
    {
        BUFF,
        DEBUFF,
        DOT_HEAL,
        DOT_DMG,

        DOT_DMG_POISON,
        DOT_DMG_BLEED,
        DOT_DMG_BURN,

        SHIELD,
        PROTECTOR,

        DOT_REMOVE_BUFF,
        DOT_REMOVE_DEBUFF,
        DOT_REMOVE_POISON,
        DOT_REMOVE_BLEED,
        DOT_REMOVE_BURN,

        PASSIVE_EFFECT,
        DMG_IMMUNE,
        DMG_RESTORE,
        DMG_ACC,

        NULL_VAL,
        StatValue,
        Destroy,
        Kill,
        Fatal,
    };

    /// <summary>
    /// The lowercase states are 0 to 4 (none to finish); Nxt, Pending and Waiting follow as 5, 6
    /// and 7.
    /// </summary>
    public enum AsmtState
    {
        none,
        locked,
        doing,
        done,
        finish,
        Nxt,
        Pending,
        Waiting,
    }

    /// <summary>
    /// Daily and Limit both equal single (0), and GREAT_ACHIEVEMENT and SPAchievement both equal
    /// featachi (4), so each group is one value at run time; NULL_VAL is 6, with E and B after it.
    /// </summary>
    public enum AsmtType
    {
        single,
        achieve,
        storybook,
        evtachi,
        featachi,
        nbachi,
        NULL_VAL,
        E,
        B,
        Daily = single,
        Limit = single,
        GREAT_ACHIEVEMENT = featachi,
        SPAchievement = featachi,
    }

    /// <summary>
    /// Three attack shapes, 0 to 2, then NULL_VAL at 3.
    /// </summary>
    public enum AttackActionType
    {
        SINGLE,
        SPLASH,
        PENETRATION,
        NULL_VAL,
    }

    /// <summary>
    /// The aliases fold onto two values: GENERAL, Normal, NORMAL_ATTACK and ATTACK are NORMAL (0),
    /// and SKILL and Skill are SKILL_1 (1); SKILL_2 is 2 and has no alias.
    /// </summary>
    public enum AttackMode
    {
        NORMAL,
        SKILL_1,
        SKILL_2,
        Order,
        Hard,
        OneTimeAtk,
        AtkOnly,
        AtkStun,
        Origin,
        All,
        Physical,
        MELEE,
        DAMAGE,
        KATE,
        REMOTE,
        CREATE_CURVE_ATTACK_ENTITY,
        PROJ,
        GENERAL = NORMAL,
        Normal = NORMAL,
        NORMAL_ATTACK = NORMAL,
        ATTACK = NORMAL,
        SKILL = SKILL_1,
        Skill = SKILL_1,
    }

    /// <summary>
    /// NONE is 5, and AURA_TYPE reuses Aura's 0, so the default value is Aura, not NONE.
    /// </summary>
    public enum AuraType
    {
        Aura,
        BuffGen,
        Contract,
        PASSIVE_EFFECT_TYPE,
        PARTNER_TYPE,
        NONE,
        AURA_TYPE = Aura,
    }

    /// <summary>
    /// aceHP is pinned at 4, so 3 has no member; every alias folds onto TimeOver (1) or GiveUp (2).
    /// </summary>
    public enum BattleDefeatType
    {
        Eliminated,
        TimeOver,
        GiveUp,
        // the defeat no defeat window ends (a give-up): the modes' defeat systems finish it themselves
        OTHER_EVENT = GiveUp,
        aceHP = 4,
        timeout = TimeOver,
        Giveup = GiveUp,
        GIVE_UP = GiveUp,
        GIVEUP = GiveUp,
        TIME_OVER = TimeOver,
    }

    /// <summary>
    /// The three fixed drops are 0 to 2; DropCustom is pinned at 999, far from them.
    /// </summary>
    public enum BattleDrop
    {
        DropGold,
        DropCrystal,
        DropEssence,
        DropCustom = 999,
    }

    /// <summary>
    /// Twenty-four distinct states, Boot 0 to EXTERMINATION 23; every name after those is an alias.
    /// </summary>
    public enum BattleState
    {
        Boot,
        Prepare,
        Ready,
        Story,
        Combat,
        Defeat,
        Victory,
        Teardown,
        Restart,
        Continue,
        None,
        RESULT,
        WaveCleared,
        DropReward,
        NonBattle,
        Finished,
        BattleEnd,
        OnAdminReLoadScene,
        PVP_TEST_PLAYBACK,
        FinishingBattle,
        RestartPrepare,
        BATTLE_METHODS_INITIALIZED,
        BATTLE_ROUND_CLEAN_UP,
        EXTERMINATION,
        /// <summary>
        /// Aliases add no states: Teardown (7) takes six, Boot (0) five, Combat (4) five, Ready (2)
        /// four, Defeat (5) three, Victory (6) two, and None, Continue and Prepare one each.
        /// </summary>
        Reset = Teardown,
        DEFEAT_RESULT_START = Teardown,
        Lobby = Teardown,
        Battle = Ready,
        Initial = Boot,
        Finalize = Teardown,
        VICTORY = Victory,
        COMBAT = Combat,
        Failed = Defeat,
        Starting = Boot,
        DEFEAT = Defeat,
        Fighting = Combat,
        Cleared = Victory,
        READY = Ready,
        Winning = Combat,
        Default = None,
        CONTINUE = Continue,
        Play = Ready,
        REWARD = Prepare,
        Readying = Ready,
        INIT = Boot,
        /// <summary>
        /// Result is Defeat (5), while RESULT is its own state (11): two names that differ only in
        /// case hold different values.
        /// </summary>
        Result = Defeat,
        INITIAL = Boot,
        PrepareForUserInteraction = Boot,
        BATTLE_ING = Combat,
        Playing = Combat,
        Loading = Teardown,
        End = Teardown,
    }

    /// <summary>
    /// Positional: PUSH is 16, NULL_VAL 17, Spell 18 and Cage 19; the Vegeta_ group runs 20 to 35
    /// and the rest 36 to 46. Many names repeat in ImmuneType at other numbers, so casting a CCType
    /// to ImmuneType does not give the member of the same name (AIRBORNE is 5 here, 4 there).
    /// </summary>
    public enum CCType
    {
        STUN,
        CURSE,
        SHACKLE,
        BANISH,
        GRABBED,
        AIRBORNE,
        DISARM,
        SLEEP,
        SHRINK,
        ENLARGE,
        CHARM,
        PUPPET,
        FEAR,
        TAUNT,
        SILENCE,
        HILL_STUN,
        PUSH,
        NULL_VAL,
        Spell,
        Cage,
        Vegeta_Stun,
        Vegeta_Port,
        Vegeta_Root,
        Vegeta_Silence,
        Vegeta_Wind,
        Vegeta_Taunt,
        Vegeta_Charm,
        Vegeta_Puppet,
        Vegeta_Poison,
        Vegeta_Burn,
        Vegeta_Chill,
        Vegeta_Flash,
        Vegeta_Shrink,
        Vegeta_Enlargen,
        Vegeta_Shackle,
        Vegeta_Sleep,
        HEAVY,
        IGNORE_DEFENCE,
        INVINCIBLE,
        STOP_ATTACK,
        STOP_SKILL,
        IMMOBILE,
        DISEASE,
        REVERSAL,
        REVERSAL_EXCEPT_ONE,
        SLEEP_EXCEPT_ONE,
        UNTOUCHABLE,
    }

    /// <summary>
    /// Two-letter members, 0 to 3 by position.
    /// </summary>
    public enum ConnType
    {
        FB, GG, GC, AP, 
    }

    /// <summary>
    /// NONE is 2; LEFT and RIGHT are upper-case aliases of 0 and 1.
    /// </summary>
    public enum DirX
    {
        Left,
        Right,
        NONE,
        LEFT = Left,
        RIGHT = Right,
    }
    
    /// <summary>
    /// The three DISPEL_ kinds are 0 to 2; Dispel, Cleanse and DEBUFF follow as 3 to 5.
    /// </summary>
    public enum DispelType
    {
        DISPEL_ALL, DISPEL_ONE, DISPEL_REPEAT,
        Dispel,
        Cleanse,
        DEBUFF,
    }

    /// <summary>
    /// NONE is 0, and the show, hide and finish states are 1 to 3.
    /// </summary>
    public enum EAdvancedAdventureRemainTimeState
    {
        NONE,

        SHOW_REMAIN_TIME,
        HIDE_REMAIN_TIME,

        FINISH_REMAIN_TIME
    }

    /// <summary>
    /// The Description attributes give display texts for the three modes; NONE has none, and the
    /// aliases Regular, Hard and Abyss reuse 1 to 3, so Hard carries the "Special" text.
    /// </summary>
    public enum EAdventureType
    {
        NONE,

		[System.ComponentModel.Description("Normal")]
		NORMAL,

		[System.ComponentModel.Description("Special")]
		ADVANCED,

		[System.ComponentModel.Description("Abyss")]
		ABYSS,
		Regular = NORMAL,
		Hard = ADVANCED,
		Abyss = ABYSS,
    }

    /// <summary>
    /// FOLD is 0 and EXPAND 1; the mixed-case names are aliases of these.
    /// </summary>
    public enum EBattleScreenSideMenuState
    {
        FOLD,
        EXPAND,
        Expand = EXPAND,
        Fold = FOLD,
    }

    /// <summary>
    /// NONE is 0 and has no Description; PUB is 1 and INVENTORY 2.
    /// </summary>
    public enum EBattleScreenSideMenuType
    {
        NONE,
        [System.ComponentModel.Description("Pub")]
        PUB,

        [System.ComponentModel.Description("Inventory")]
        INVENTORY,
    }

    /// <summary>
    /// NONE is 0, MOVING 1, FINISH 2, each with one alias.
    /// </summary>
    public enum EMenuMovementState
    {
        NONE,

        MOVING,
        FINISH,
        None = NONE,
        Finished = FINISH,
        Move = MOVING,
    }

    /// <summary>
    /// The four trainings are 0 to 3 and NONE is 4; MAX (5) is not the end of the list, since
    /// thirteen more members follow up to ProductArtifact at 18.
    /// </summary>
    public enum ETrainType
    {
        FREE_TRAIN,
        NORMAL_TRAIN,
        REGION_TRAIN,
        PICKUP_TRAIN,

        NONE,
        MAX,
        EXPRESS,
        Support,
        BASIC_SEASONAL,
        WARPOINT,
        SEAT,
        honor,
        PRODUCE,
        GOOD,
        BELIEVER,
        CUTE,
        Event,
        Unit,
        ProductArtifact,
    };

    public enum EUnlockOpenableState
    {
        /// <summary>
        /// 컨텐츠가 오픈된 경우
        /// </summary>
		[System.ComponentModel.Description("open")]
		OPENED,

        /// <summary>
        /// 아직 컨텐츠가 열리지 않은 경우
        /// </summary>
		[System.ComponentModel.Description("lock")]
		LOCKED,

		/// <summary>
		/// 컨텐츠가 열리지는 않았으나, 언락 비용을 지불할 수 있는 상태인 경우
		/// </summary>
		[System.ComponentModel.Description("ready")]
		OPEN_READY,
		/// <summary>
		/// Invalid is 3 and has no Description; Openable and NotOpen alias OPEN_READY (2) and
		/// LOCKED (1).
		/// </summary>
		Invalid,
		Openable = OPEN_READY,
		NotOpen = LOCKED,
    }

    /// <summary>
    /// The CrnType attributes tie board currencies to CrnType: GOLD to ESSENCE name real kinds, the
    /// next twelve carry CrnType.none (999), and NONE plus the ten from INFINITY on carry no
    /// attribute.
    /// </summary>
    public enum EValuBoardCurrencyType
    {
        NONE,

        [CrnType(CrnType.gold)]     GOLD,
        [CrnType(CrnType.diamond)]  DIAMOND,
        [CrnType(CrnType.crystal)]  CRYSTAL,
        [CrnType(CrnType.essence)]  ESSENCE,
        [CrnType(CrnType.none)]     herocoin,
        [CrnType(CrnType.none)]     regioncoin,
        [CrnType(CrnType.none)]     dungeoncoin,
        [CrnType(CrnType.none)]     leaguecoin,
        [CrnType(CrnType.none)]     GACHA_PASS_NORMAL,
        [CrnType(CrnType.none)]     GACHA_PASS_REGION,
        [CrnType(CrnType.none)]     GACHA_PASS_FREE,
        [CrnType(CrnType.none)]     TICKET_CLASH,
        [CrnType(CrnType.none)]     TICKET_ECLIPSE,
        [CrnType(CrnType.none)]     WORLD_ECHO,
        [CrnType(CrnType.none)]     GACHA_PASS_PICKUP,
        [CrnType(CrnType.none)]     UNIT_RESET_TICKET,
        INFINITY,
        STA,
        Spar,
        UNIT_ALLOWANCE,
        ColdResource,
        Valubit,
        HairCoin,
        CASH,
        TrainTicket_Premium,
        Ruby,
    }

    /// <summary>
    /// The self ranges are 0 to 2, the target ranges 3 to 6 and NULL_VAL 7; the six after it follow
    /// from 8.
    /// </summary>
    public enum EffectRangeType
    {
        SELF_CENTER,
        SELF_FORWARD,
        SELF_BACKWARD,
        TARGET_CENTER,
        TARGET_FORWARD,
        TARGET_BACKWARD,
        TARGET_ONLY,
        NULL_VAL,
        Size1Circle,
        MaxATKTarget,
        MaxATTarget,
        SelfX1,
        SelfX2,
        RandomTarget,
    }

    public enum EffectTarget
    {
        /// <summary>
        /// ALLY 0, ENEMY 1, ANY 2, then NULL_VAL 3, OnlyDestination 4 and SELF 5.
        /// </summary>
        ALLY, ENEMY, ANY,
        NULL_VAL,
        OnlyDestination,
        SELF,
    }

    /// <summary>
    /// ES1 to ES6 take positions 0 to 5, so each member's number is one less than its suffix.
    /// </summary>
    public enum EmbassySkill
    {
        ES1,
        ES2,
        ES3,
        ES4,
        ES5,
        ES6,
    }

    /// <summary>
    /// Only Arena, at 0, so it is also the default value.
    /// </summary>
    public enum EntryBattleType
    {
        Arena
    }

    /// <summary>
    /// None is 6 and NULL_VAL is 11, so two 'empty' names hold different values.
    /// </summary>
    public enum Faction
    {
        TYPE_A,
        TYPE_B,
        TYPE_C,
        CLASSIC,
        Player,
        All,
        None,
        IMPERIAL,
        REBEL,
        NEUTRAL,
        Enemy,
        NULL_VAL,
        Relics,
        Dark,
        Tyrants,
    }

    // DB 값과 동기화 해야됨!!
    public enum FriendConnState
    {
        /// <summary>
        /// Values come in bands: 1 to 6 are the cancel, reject and unfriend states, odd for party 1
        /// and even for party 2; 100 and 101 are requests; 200 is connected.
        /// </summary>
        None = 0,

        CancelBy1 = 1,
        CancelBy2 = 2,
        RejectBy1 = 3,
        RejectBy2 = 4,
        UnfriendBy1 = 5,
        UnfriendBy2 = 6,

        ReqBy1 = 100,
        ReqBy2 = 101,
        Connected = 200,

        NULL_VAL = 9999,
        // the names the friend menus and badges read: a request by party 1 or by party 2 (each reader tells the
        // sides apart by which party the player is), no relation at all
        Recommended = ReqBy1,
        Requested = ReqBy2,
        ReqSendExp = ReqBy1,
        ReqRecvExp = ReqBy2,
        FCS_REQUEST = ReqBy1,
        FCS_RESPONSE = ReqBy2,
        /// <summary>
        /// Disconnected is None (0), not any of the states from 1 to 6.
        /// </summary>
        Disconnected = None,
        Requesting = ReqBy1,
    }

    /// <summary>
    /// Pinned to 0, 1 and 2.
    /// </summary>
    public enum GearPart
    {
        GA = 0,
        GB = 1,
        GC = 2,
    }

    public enum GradeName
    {
        /// <summary>
        /// Grades step by 10 from Poor 10 to MythicPlus 110, then Transcend0 to Transcend5 run 210
        /// to 260, so their numbers follow grade order.
        /// </summary>
        Poor = 10,
        Common = 20,
        Uncommon = 30,
        Rare = 40,
        RarePlus = 50,
        Epic = 60,
        EpicPlus = 70,
        Legendary = 80,
        LegendaryPlus = 90,
        Mythic = 100,
        MythicPlus = 110,

        Transcend0 = 210,
        Transcend1 = 220,
        Transcend2 = 230,
        Transcend3 = 240,
        Transcend4 = 250,
        Transcend5 = 260,

        /// <summary>
        /// NULL_VAL 99999, None 100000 and the members after it (counting up by one to B at 100021)
        /// are all above every grade, so any comparison by value ranks them highest.
        /// </summary>
        NULL_VAL = 99999,
        None = 100000,
        VALUE2 = 100001,
        VALUE3 = 100002,
        VALUE4 = 100003,
        VALUE5 = 100004,
        VALUE6 = 100005,
        VALUE7 = 100006,
        VALUE8 = 100007,
        VALUE9 = 100008,
        VALUE10 = 100009,
        VALUE11 = 100010,
        BLACK = 100011,
        GRADE_D3 = 100012,
        EclipseBase = 100013,
        UR_PLUS = 100014,
        Hero = 100015,
        Heroic = 100016,
        Ideo = 100017,
        IdeoLegend = 100018,
        B_NORMAL = 100019,
        God = 100020,
        B = 100021,
    }

    /// <summary>
    /// CC_ALL (16) and ALL (20) are single members, not masks; the enum has no Flags attribute, so
    /// OR-ing values makes no set. The DOT kinds are 17 to 19 and NULL_VAL 21.
    /// </summary>
    public enum ImmuneType
    {
        STUN,
        CURSE,
        SHACKLE,
        BANISH,
        AIRBORNE,
        DISARM,
        SLEEP,
        SHRINK,
        ENLARGE,
        CHARM,
        PUPPET,
        FEAR,
        TAUNT,
        SILENCE,
        PUSH,
        GRAB,
        CC_ALL,

        DOT_BLEED,
        DOT_POISON,
        DOT_BURN,

        ALL,
        NULL_VAL,
        Dot,
        FREEZE,
        STONE,
        BIND,
        DIVERT,
        CHAOS,
        STAY,
        HME_TRIGGER,
        EXPLODE,
        CHANGE_SIZE,
        HME_FALL,
        Vegeta_Stun,
        Vegeta_Port,
        Vegeta_Root,
        Vegeta_Silence,
        Vegeta_Wind,
        Vegeta_Taunt,
        Vegeta_Charm,
        Vegeta_Puppet,
        Vegeta_Poison,
        Vegeta_Burn,
        Vegeta_Chill,
        Vegeta_Flash,
        Vegeta_Shrink,
        Vegeta_Enlargen,
        Vegeta_Shackle,
        Vegeta_Sleep,
        Destroy,
        Kill,
        Fatal,
    }

    /// <summary>
    /// Pinned through bmpass 17; NULL_VAL has no value and so takes 18, the slot just below Soul
    /// 19, and the rest are pinned up to HardCurrency 77.
    /// </summary>
    public enum ItemCategory
    {
        hidden      = 0,
        material    = 1,
        fampiece    = 2,
        regpiece    = 3,
        unitpiece   = 4,
        enchant     = 5,
        gearpoint   = 6,
        gachapiece  = 7,
        gachaticket = 8,
        stagedrop   = 9,
        stagedropall= 10,
        valubox     = 11,
        selectable  = 12,
        rewardbundle= 13,
        subscr      = 14,
        vippoint    = 15,
        bmspeworld  = 16,
        bmpass      = 17,
        NULL_VAL,
        Soul = 19,
        MONSTER = 20,
        CardMonster = 21,
        PotionHp = 22,
        SkillMTRL = 23,
        GiftBox = 24,
        ModifyPiece = 25,
        ChooseGiftItem = 26,
        SDChip = 27,
        SDOre = 28,
        TeamPickGold = 29,
        TeamPickPurple = 30,
        TeamPickHero = 31,
        UpgradeStone = 32,
        CharAwakenTicket = 33,
        BossTicket = 34,
        ADVEV = 35,
        RandomReward = 36,
        SEA_DROP = 37,
        RawMaterial = 38,
        GearEnh = 39,
        FoodMaterial = 40,
        FoodPart = 41,
        FoodBam = 42,
        FoodBan = 43,
        FoodPro = 44,
        FoodCha = 45,
        FoodSoup = 46,
        Freebie = 47,
        SweepMedal = 48,
        HeartPiece = 49,
        GearTuning = 50,
        MC = 51,
        UNIT = 52,
        TIME_REWARD = 53,
        SHOP_TIME_REWARD_ITEM = 54,
        GEAR_POT = 55,
        REINFORCEMENT_BOOST_DROP = 56,
        SoulInitiationTicket = 57,
        Currency = 58,
        RandBoxCurr = 59,
        PiecesCrn = 60,
        Misc = 61,
        GACHA_LTD_EQP = 62,
        GACHA_LTD_ACSR = 63,
        EQUIPMENT_CHIP = 64,
        EnhanceMTRL = 65,
        TestDisplay = 66,
        ChooseGiftGear = 67,
        INVENTORY = 68,
        Potion = 69,
        ConsumableEffect = 70,
        ReopenCoupon = 71,
        Growth = 72,
        Summon = 73,
        FixedChest = 74,
        RandomChest = 75,
        CardPack = 76,
        HardCurrency = 77,
    }

    /// <summary>
    /// Values are banded: grade boxes below 100, unit boxes in the 100s, monster boxes in the 200s,
    /// per-unit boxes 301 to 351 and further boxes from 401 to 484. In each 1 and 10 pair the ten
    /// version is one above the single (UnitA_1_fixed 101, UnitA_10_fixed 102).
    /// </summary>
    public enum MarketBoxType
    {
        common_fixed    = 0,
        rare_fixed      = 1,
        epic_fixed      = 2,
        legend_fixed    = 3,
        moncard_fixed   = 11,

        UnitA_1_fixed   = 101,
        UnitA_10_fixed  = 102,
        UnitB_1_fixed   = 103,
        UnitB_10_fixed  = 104,
        UnitC_1_fixed   = 105,
        UnitC_10_fixed  = 106,

        MonAll_1_fixed  = 201,
        MonAll_10_fixed = 202,

        MonRO_1_fixed   = 203,
        MonRO_10_fixed  = 204,
        MonUN_1_fixed   = 205,
        MonUN_10_fixed  = 206,
        MonBA_1_fixed   = 207,
        MonBA_10_fixed  = 208,
        MonPO_1_fixed   = 209,
        MonPO_10_fixed  = 210,
        MonDE_1_fixed   = 211,
        MonDE_10_fixed  = 212,
        MonGO_1_fixed   = 213,
        MonGO_10_fixed  = 214,

        MonRotate_1_fixed = 230,
        MonRotate_10_fixed = 231,
        
        Unit_SHIRLEY_fixed_1 = 301,
        Unit_SHIRLEY_fixed_10 = 302,
        Unit_ERIKA_fixed_1 = 303,
        Unit_ERIKA_fixed_10 = 304,
        Unit_YOUNG_fixed_1 = 305,
        Unit_YOUNG_fixed_10 = 306,
        Unit_CLING_fixed_1 = 307,
        Unit_CLING_fixed_10 = 308,
        Unit_ORGEL_fixed_1 = 309,
        Unit_ORGEL_fixed_10 = 310,
        Unit_HELENA_fixed_1 = 311,
        Unit_HELENA_fixed_10 = 312,
        Unit_CARMELITA_fixed_1 = 313,
        Unit_CARMELITA_fixed_10 = 314,
        Unit_D9_fixed_1 = 315,
        Unit_D9_fixed_10 = 316,
        Unit_SALVADOR_fixed_1 = 317,
        Unit_SALVADOR_fixed_10 = 318,
        Unit_HEIDI_fixed_1 = 319,
        Unit_HEIDI_fixed_10 = 320,
        Unit_CARTER_fixed_1 = 321,
        Unit_CARTER_fixed_10 = 322,
        Unit_LEONIDAS_fixed_1 = 323,
        Unit_LEONIDAS_fixed_10 = 324,
        Unit_NKAHO_fixed_1 = 325,
        Unit_NKAHO_fixed_10 = 326,
        Unit_SMIRE_fixed_1 = 327,
        Unit_SMIRE_fixed_10 = 328,
        Unit_BEATRICE_fixed_1 = 329,
        Unit_BEATRICE_fixed_10 = 330,
        Unit_KING_LANG_fixed_1 = 331,
        Unit_KING_LANG_fixed_10 = 332,
        Unit_MORIHWA_fixed_1 = 333,
        Unit_MORIHWA_fixed_10 = 334,
        Unit_SHI_YAN_fixed_1 = 335,
        Unit_SHI_YAN_fixed_10 = 336,
        UnitFam_1_fixed = 350,
        UnitFam_10_fixed = 351,

        UnitRO_1_fixed_01  = 401,
        UnitRO_10_fixed_01 = 402,
        UnitUN_1_fixed_01  = 403,
        UnitUN_10_fixed_01 = 404,
        UnitBA_1_fixed_01  = 405,
        UnitBA_10_fixed_01 = 406,
        UnitPO_1_fixed_01  = 407,
        UnitPO_10_fixed_01 = 408,
        UnitDE_1_fixed_01  = 409,
        UnitDE_10_fixed_01 = 410,
        UnitGO_1_fixed_01  = 411,
        UnitGO_10_fixed_01 = 412,
        UnitReg_1_fixed    = 430,
        UnitReg_10_fixed   = 431,
        Basic = 432,
        Basic10 = 433,
        Epic = 434,
        Epic10 = 435,
        Advance = 436,
        Advance10 = 437,
        Royal = 438,
        Royal10 = 439,
        Underdog = 440,
        Underdog10 = 441,
        Baasar = 442,
        Baasar10 = 443,
        Fortnaga = 444,
        Fortnaga10 = 445,
        Dermodo = 446,
        Dermodo10 = 447,
        Dragon = 448,
        Dragon10 = 449,
        Gold = 450,
        Gold10 = 451,
        Arp1 = 452,
        Arp10 = 453,
        Guy1 = 454,
        Guy10 = 455,
        LimitRoyal = 456,
        LimitRoyal10 = 457,
        LimitUnderdog = 458,
        LimitUnderdog10 = 459,
        LimitBaasar = 460,
        LimitBaasar10 = 461,
        LimitFortnaga = 462,
        LimitFortnaga10 = 463,
        LimitDermodo = 464,
        LimitDermodo10 = 465,
        LimitDragon = 466,
        LimitDragon10 = 467,
        BlessingBenefit300 = 468,
        BlessingBenefit500 = 469,
        BlessingBenefit800 = 470,
        BlessingBenefit1200 = 471,
        BlessingBenefit = 472,
        ABTest_Joker = 473,
        ABTest_Shark = 474,
        ABTest_2Times = 475,
        ABTest_3Times = 476,
        HalfItem = 477,
        HalfHero = 478,
        Product_000_RoyalCapsuleGacha_001_modeling = 479,
        Product_000_RoyalCapsuleGacha_002_modeling = 480,
        Product_000_RoyalCapsuleGacha_003_modeling = 481,
        Product_000_RoyalCapsuleGacha_004_modeling = 482,
        Product_000_RoyalCapsuleGacha_005_modeling = 483,
        Product_000_RoyalCapsuleGacha_006_modeling = 484,
    }

    public enum MonType
    {
        /// <summary>
        /// Three monster ranks 0 to 2, then NONE 3 and NULL_VAL 4.
        /// </summary>
        M_BOSS, M_ELITE, M_NORMAL, NONE,
        NULL_VAL,
        Monster1,
        MonsterNest1,
        Boss2,
        GRADE5,
        GRADE3,
        GRADE4,
    }

    /// <summary>
    /// Default_M 14 to IncidentDef_M 25 repeat the modes with an _M suffix but skip MainBattle and
    /// Idle, so the gap is 14 for Default and 13 for the rest (Arena 2, Arena_M 15).
    /// </summary>
    public enum PartyType
    {
        Default,
        MainBattle,
        Arena,
        Defense,
        Room,
        Eclipse,
        Clash,
        Abyss,
        Assault,
        Nightmare,
        IncidentDps,
        IncidentSlime,
        IncidentDef,
        Idle,
        Default_M,
        Arena_M,
        Defense_M,
        Room_M,
        Eclipse_M,
        Clash_M,
        Abyss_M,
        Assault_M,
        Nightmare_M,
        IncidentDps_M,
        IncidentSlime_M,
        IncidentDef_M,
        TestBattle,
        NONE,
        PVPOpponent,
        Skirmish,
        Wonderland,
        FF_DEFENSE,
        Guild,
        Lab,
        Garage,
        StageDefense,
    }

    /// <summary>
    /// Positional from SYNERGY 0 to AbyssPerkRuneSet 21, with no none or null member, so
    /// default(PassiveEffectParentType) is SYNERGY.
    /// </summary>
    public enum PassiveEffectParentType
    {
        SYNERGY,
        HASHTAG,
        GEAR,
        RELIC,
        RELIC_SET,
        NEW_PASSIVE_SKILL,
        UPPER_PASSIVE_SKILL,
        OFD_BASIC,
        EMBASSY_SKILL,
        EMBASSY_SKILL_BONUS,
        ABYSS,
        NIGHTMARE,
        ASSAULT,
        CLASH,
        TEST_BATTLE,
        PsvSkillAbnormal,
        SILVER_COIN,
        CONTEST,
        DUNGEON,
        AbyssRuneSet,
        AbyssRuneBody,
        AbyssPerkRuneSet,
    }
    #endregion

    /// <summary>The loading waits of an assessment's reward, by the name the loading UI is opened and closed under.</summary>
    public enum WaitAsmtInfo
    {
        /// <summary>
        /// The only member, so it is also the default value, 0.
        /// </summary>
        FINISH_ASMT,
    }

    /// <summary>The embassy's popups, by their prefab names in the ui_villageembassy bundle.</summary>
    public enum EmbassyPopupAsset
    {
        /// <summary>
        /// The only member; its name is the prefab name the summary refers to.
        /// </summary>
        EmbassyDevelopPopup,
    }
}
