using System.ComponentModel;

/// <summary>
/// 해금 컨텐츠의 종류
/// 큰 뷰의 경우 뷰마다 단위로 묶고, 작은 뷰의 경우 버튼을 묶는 개념.
/// 예 : MAIN_BATTLE_UI_BOTTOM_TAB_VILLAGE 는 메인 전투 UI 의 하단 탭에 대한 것,
/// 버튼이 많고 큰 뷰는 MAIN_BATTLE_UI, MAIN_LOBBY_UI 와 같은 형태로,
/// 작은 뷰는 VILLAGE_UI_MARKET_OPEN, VILLAGE_UI_STORY_OPEN 과 같은 형태로 정의해 둔다.
/// </summary>
public enum UnlockContentsType
{
    /// <summary>
    /// NONE is 0, so default(UnlockContentsType) means no lock. Each later member takes the next
    /// implicit number, so inserting one mid-list shifts every value after it. Append new entries
    /// at the end.
    /// </summary>
    NONE = 0,                       // 잠금이 없음 (＾∇＾)

    // 메인 전투 UI
    [Description("bottom_village")]
    MAIN_BATTLE_UI_BOTTOM_TAB_VILLAGE,       // 메인 전투 UI 하단의 마을 탭
    /// <summary>
    /// The Description string is a key separate from the member name. Renaming a member leaves its
    /// key unchanged, and editing the key does not rename the member.
    /// </summary>
    [Description("bottom_market")]
    MAIN_BATTLE_UI_BOTTOM_TAB_MARKET,        // 메인 전투 UI 하단의 상점 탭
    [Description("bottom_units")]
    MAIN_BATTLE_UI_BOTTOM_TAB_UNITS,         // 메인 전투 UI 하단의 유닛 탭
    [Description("bottom_field")]
    MAIN_BATTLE_UI_BOTTOM_TAB_FIELD,         // 메인 전투 UI 하단의 전장 탭
    [Description("bottom_adventure")]
    MAIN_BATTLE_UI_BOTTOM_TAB_DUNGEON,       // 메인 전투 UI 하단의 모험 탭 (던전)
    [Description("bottom_arena")]
    MAIN_BATTLE_UI_BOTTOM_TAB_LEAGUE,        // 메인 전투 UI 하단의 투기장 탭 (리그)
    [Description("field_deck_slot")]
    MAIN_BATTLE_UI_SLOT_PARTY,               // 메인 전투 UI 파티 슬롯
    [Description("standby_deck_slot")]
    MAIN_BATTLE_UI_SLOT_STANDBY,             // 메인 전투 UI 대기 슬롯
    [Description("speed_up")]
    MAIN_BATTLE_UI_BUTTON_GAME_SPEED,        // 메인 전투 UI 배속 버튼

    // 마을 UI
    [Description("market_open")]
    VILLAGE_UI_MARKET_OPEN,                  // 마을 UI 시장 가기 버튼
    [Description("village_library_open")]
    VILLAGE_UI_LIBRARY_OPEN,                 // 마을 UI 도서관 가기 버튼
    /// <summary>
    /// Keys need not match member names: TEMPLE uses hall_open and GALLERY uses concert_open.
    /// </summary>
    [Description("hall_open")]
    VILLAGE_UI_TEMPLE_OPEN,                  // 마을 UI 신전 가기 버튼
    [Description("station_open")]
    VILLAGE_UI_STATION_OPEN,                 // 마을 UI 제작소 가기 버튼
    [Description("concert_open")]
    VILLAGE_UI_GALLERY_OPEN,                 // 마을 UI 공연장(박물관) 가기 버튼
    [Description("embassy_open")]
    VILLAGE_UI_EMBASSY_OPEN,                 // 마을 UI 대사관 가기 버튼
    [Description("guild_open")]
    VILLAGE_UI_GUILD_OPEN,                   // 마을 UI 길드 가기 버튼
    [Description("office_open")]
    VILLAGE_UI_OFFICE_OPEN,                  // 마을 UI 관청 가기 버튼

    // 던전 UI
    [Description("dungeon_abyss")]
    DUNGEON_UI_TAB_ABYSS,                    // 던전 UI 심연 탭 버튼

    // 월드 맵 UI
    [Description("map_crash")]
    WORLDMAP_UI_CRASH,                       // 월드 맵 UI 붕괴 버튼
    [Description("map_eclipse")]
    WORLDMAP_UI_ECLIPSE,                     // 월드 맵 UI 월식 버튼

    // 유닛 상세정보 UI
    [Description("unit_psvskill")]
    UNIT_DEATIL_INFO_UI_BUTTON_PASSIVE_SKILL,// 유닛 상세정보 UI 패시브 스킬 보기 버튼
    [Description("unit_hashtag")]
    UNIT_DEATIL_INFO_UI_BUTTON_HASHTAG,      // 유닛 상세정보 UI 해시태그 버튼

    // 장비 상세정보 UI
    [Description("gear_upgrade")]
    GEAR_DETAIL_INFO_UI_BUTTON_UPGRADE,      // 장비 상세정보 UI 강화 버튼
    [Description("gear_enchant")]
    GEAR_DETAIL_INFO_UI_BUTTON_ENCHANT,      // 장비 상세정보 UI 마법 부여 버튼

    // 유물 상세정보 UI
    [Description("relic_restore")]
    RELIC_DETAIL_INFO_UI_BUTTON_RESTORE,     // 유물 상세정보 UI 회복 버튼
    [Description("relic_enchant")]
    RELIC_DETAIL_INFO_UI_BUTTON_ENCHANT,     // 유물 상세정보 UI 마법 부여 버튼
    [Description("adventure_dungeon")]
    DUNGEON_UI_ADVENTURE_NORMAL,             // 던전 UI 일반 던전 버튼
    [Description("adventure_upper_dungeon")]
    DUNGEON_UI_ADVENTURE_ADVANCED,           // 던전 UI 상급 던전 버튼
    [Description("adventure_abyss")]
    DUNGEON_UI_ADVENTURE_ABYSS,              // 던전 UI 심연 버튼
    [Description("adventure_league")]
    DUNGEON_UI_ADVENTURE_LEAGUE,             // 던전 UI 투기장 버튼
    [Description("sidemenu_open")]
    SIDE_MENU_UI_OPEN,                       // 사이드 메뉴 열기 버튼
    [Description("units_disassem")]
    UNIT_UI_UNITS_DISASSEM,                  // 유닛 UI 소원 버튼
    [Description("dungeon_upgrade")]
    DUNGEON_UI_UPGRADE,                      // 던전 UI 도전 버튼
    /// <summary>
    /// Keys mix case here, so a case-sensitive lookup needs NBQuest_open exactly as written.
    /// </summary>
    [Description("NBQuest_open")]
    SIDE_MENU_QUEST_OPEN,                    // 사이드 메뉴 열기 버튼
    [Description("event_open")]
    SIDE_MENU_EVENT_OPEN,                    // 사이드 메뉴 열기 버튼
    [Description("SM_monster_open")]
    SHOP_MONSTER_COIN_MARKET,	           	// 상점  몬스터 코인
    /// <summary>
    /// The last member has no trailing comma, so add one before appending.
    /// </summary>
    [Description("SM_nightmare_open")]
    SHOP_NIGHTMARE_COIN_MARKET,               // 상점 무한한계
    EVENT = 38,
    BEGINNERS_QUEST = 39,
    SIDE_MENU = 40,
    DAILY_Missions = 41,
    DAILY_Challenge = 42,
    DAILY_World = 43,
    ECHO = 44,
    TreasureTower = 45,
    Raid = 46,
    Assault = 47,
    Clash = 48,
}
