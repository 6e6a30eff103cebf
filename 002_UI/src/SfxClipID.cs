/// <summary>
/// Holds string constants used as sound effect clip IDs, so callers write SfxClipID.UI_CLOSE
/// instead of a literal. Each member is a const, so its value is compiled into every calling
/// assembly, and changing one needs those callers rebuilt. Most values equal their constant names.
/// ST_GIRLS_RUN and ST_LANDING use mixed-case values ("ST_girls_run", "ST_landing"), so a
/// case-sensitive lookup must match that exact spelling.
/// </summary>
public static class SfxClipID
{
    public const string ST_GIRLS_RUN = "ST_girls_run";
    public const string ST_LANDING = "ST_landing";
    public const string CARD_CHANGE_0 = "CARD_CHANGE_0";
    public const string CARD_CHANGE_1 = "CARD_CHANGE_1";
    public const string CARD_CHANGE_2 = "CARD_CHANGE_2";
    public const string CARD_CHANGE_3 = "CARD_CHANGE_3";
    public const string INTRO_HIT = "INTRO_HIT";
    public const string CMN_AETHER_DROP = "CMN_AETHER_DROP";
    public const string CMN_AETHER_GET = "CMN_AETHER_GET";
    public const string UI_CARD_DISLODGE = "UI_CARD_DISLODGE";
    public const string UI_CARD_REPLACE = "UI_CARD_REPLACE";
    public const string UI_CARD_RESTORE = "UI_CARD_RESTORE";
    public const string UI_CARD_TOUCH = "UI_CARD_TOUCH";
    public const string UI_1X_SPEED = "UI_1X_SPEED";
    public const string UI_2X_SPEED = "UI_2X_SPEED";
    public const string UI_CLOSE = "UI_CLOSE";
    public const string UI_BACK = "UI_BACK";
    public const string UI_SELECT = "UI_SELECT";
    public const string UI_TOUCH = "UI_TOUCH";
    public const string UI_USE_GOLD = "UI_USE_GOLD";
    public const string UI_FLYING_CRYSTAL = "UI_FLYING_CRYSTAL";
    public const string UI_NEXT_BOSS_POPUP = "UI_NEXT_BOSS_POPUP";
    public const string UI_MAIN_MENU_CHANGED = "UI_MAIN_MENU_CHANGED";
    public const string UI_CHARGING_XP_GAUGE = "UI_CHARGING_XP_GAUGE";
    public const string UI_RECEIVE_REWARD = "UI_RECEIVE_REWARD";
    public const string UI_VICTORY = "UI_VICTORY";
    public const string UI_USER_LEVEL_UP = "UI_USER_LEVEL_UP";
    public const string UI_BEGIN_BATTLE = "UI_BEGIN_BATTLE";
    public const string UI_POSITIVE_POPUP = "UI_POSITIVE_POPUP";
    public const string UI_MESSAGE_POPUP = "UI_MESSAGE_POPUP";
    public const string UI_CHECK_BOSS_POPUP = "UI_CHECK_BOSS_POPUP";
    public const string UI_LOSE = "UI_LOSE";
    public const string UI_MAIL_BOX = "UI_MAIL_BOX";
    public const string UI_UNLOCK_FEATURE = "UI_UNLOCK_FEATURE";
    public const string UI_TITLE_TOUCH = "UI_TITLE_TOUCH";
    public const string UI_BUILD_COMPLETED = "UI_BUILD_COMPLETED";
    public const string UI_COMMON_REWARD_POPUP = "UI_COMMON_REWARD_POPUP";
    public const string UI_CHARACTER_LEVEL_UP = "UI_CHARACTER_LEVEL_UP";
    public const string UI_COMMON_BUTTON_CLICK = "UI_COMMON_BUTTON_CLICK";
    public const string UI_CHARACTER_POPUP = "UI_CHARACTER_POPUP";
    public const string UI_OPEN_MANAGE_PARTY = "UI_OPEN_MANAGE_PARTY";
    public const string UI_DECK_REMOVE = "UI_DECK_REMOVE";
    public const string UI_DECK_INSERT = "UI_DECK_INSERT";
    public const string UI_DECK_COMPLETE = "UI_DECK_COMPLETE";
    public const string UI_LIBRARY = "UI_LIBRARY";
    public const string UI_PUB = "UI_PUB";
    public const string UI_BLACKSMITH = "UI_BLACKSMITH";
    public const string UI_BOUTIQUE = "UI_BOUTIQUE";
    public const string UI_BLACKSMITH_MERGE_POPUP = "UI_BLACKSMITH_MERGE_POPUP";
    public const string UI_BLACKSMITH_MERGE_BEGIN = "UI_BLACKSMITH_MERGE_BEGIN";
    public const string UI_BLACKSMITH_MERGE_RESULT = "UI_BLACKSMITH_MERGE_RESULT";
    public const string UI_MUSEUM = "UI_MUSEUM";
    public const string UI_GEAR_UPGRADE_BEGIN = "UI_GEAR_UPGRADE_BEGIN";
    public const string UI_GEAR_UPGRADE_FAIL = "UI_GEAR_UPGRADE_FAIL";
    public const string UI_GEAR_UPGRADE_SUCCESS = "UI_GEAR_UPGRADE_SUCCESS";
    public const string UI_POPUP = "UI_POPUP";
    public const string UI_STAGE_CLEAR = "UI_STAGE_CLEAR";
    public const string UI_UNLOCK = "UI_UNLOCK";
    public const string UI_POT_OPEN = "UI_POT_OPEN";
    public const string UI_USE_CRYSTAL = "UI_USE_CRYSTAL";
    public const string UI_DECOMPOSE = "UI_DECOMPOSE";
    public const string UI_MUSEUM_TOUCH = "UI_MUSEUM_TOUCH";
    public const string UI_MUSEUM_EQUIP = "UI_MUSEUM_EQUIP";
    public const string UI_MUSEUM_REINFORCE = "UI_MUSEUM_REINFORCE";
    public const string UI_MUSEUM_UNEQUIP = "UI_MUSEUM_UNEQUIP";
    public const string UI_CHARACTER_MOVE = "UI_CHARACTER_MOVE";
    public const string UI_AWAKE = "UI_AWAKE";
    public const string UI_AWAKE_SUCCESS = "UI_AWAKE_SUCCESS";
    public const string UI_AWAKE_FAIL = "UI_AWAKE_FAIL";
    public const string UI_DISSOLUTION_2 = "UI_DISSOLUTION_2";
    public const string UI_HASHTAG_GAUGE = "UI_HASHTAG_GAUGE";
    public const string UI_EQUIP = "UI_EQUIP";
    public const string UI_UNEQUIP = "UI_UNEQUIP";
    public const string UI_MAP = "UI_MAP";
    public const string UI_ABYSS_FLOOR_CLEAR = "UI_ABYSS_FLOOR_CLEAR";
    public const string UI_ABYSS_FLOOR_OPEN = "UI_ABYSS_FLOOR_OPEN";
    public const string UI_GOTCHA_1 = "UI_GOTCHA_1";
    public const string UI_GOTCHA_2 = "UI_GOTCHA_2";
    public const string UI_GOTCHA_3 = "UI_GOTCHA_3";
    public const string UI_GOTCHA_4 = "UI_GOTCHA_4";
    public const string UI_GOTCHA_RESULT = "UI_GOTCHA_RESULT";
    public const string UI_SHOP_BOX_OPEN = "UI_SHOP_BOX_OPEN";
    public const string UI_SHOP_CUPANMAN = "UI_SHOP_CUPANMAN";
    public const string UI_ASCEND_UNITCARD_ANIM = "UI_ASCEND_UNITCARD_ANIM";
    public const string UI_ECLIPSE_BOX = "UI_ECLIPSE_BOX";
    public const string UI_PUB_POINT_GAUGE = "UI_PUB_POINT_GAUGE";
    public const string UI_PUB_POINT_REWARD = "UI_PUB_POINT_REWARD";
    public const string UI_ENTER_MAIN_BATTLE = "UI_ENTER_MAIN_BATTLE";
    public const string UI_RECRUIT_SCENE_001 = "UI_RECRUIT_SCENE_001";
    public const string UI_RECRUIT_SCENE_002 = "UI_RECRUIT_SCENE_002";
    public const string UI_RECRUIT_SCENE_003 = "UI_RECRUIT_SCENE_003";
    public const string UI_RECRUIT_SCENE_004 = "UI_RECRUIT_SCENE_004";
    public const string UI_RECRUIT_SCENE_005 = "UI_RECRUIT_SCENE_005";
    public const string UI_RECRUIT_SCENE_006 = "UI_RECRUIT_SCENE_006";
    public const string UI_RECRUIT_SCENE_007 = "UI_RECRUIT_SCENE_007";
    public const string UI_RECRUIT_SCENE_008 = "UI_RECRUIT_SCENE_008";
    public const string UI_RECRUIT_SCENE_009 = "UI_RECRUIT_SCENE_009";
    public const string UI_RECRUIT_SCENE_010 = "UI_RECRUIT_SCENE_010";
    public const string UI_USER_LEVELUP_001 = "UI_USER_LEVELUP_001";
    public const string UI_UNIT_POTENTIAL_001 = "UI_UNIT_POTENTIAL_001";
    public const string UI_EMBASSY_R_SKILL_LEVELUP_001 = "UI_EMBASSY_R_SKILL_LEVELUP_001";
    public const string UI_EMBASSY_R_POINT_LEVELUP_001 = "UI_EMBASSY_R_POINT_LEVELUP_001";
    public const string UI_ASCENSION_RESET_001 = "UI_ASCENSION_RESET_001";
    public const string UI_ASCENSION_COMBINATION_001 = "UI_ASCENSION_COMBINATION_001";
    public const string UI_ASCENSION_COMBINATION_002 = "UI_ASCENSION_COMBINATION_002";
    public const string UI_ASCENSION_COMBINATION_003 = "UI_ASCENSION_COMBINATION_003";
    public const string UI_ASCENSION_LEGEND_DISASSEMBLE_001 = "UI_ASCENSION_LEGEND_DISASSEMBLE_001";
    public const string UI_ASCENSION_LEGEND_DISASSEMBLE_002 = "UI_ASCENSION_LEGEND_DISASSEMBLE_002";
    public const string UI_ASCENSION_LEGEND_DISASSEMBLE_003 = "UI_ASCENSION_LEGEND_DISASSEMBLE_003";

}   
