/// <summary>
/// Values are implicit and positional, so inserting a member shifts every later number. ABYSS and
/// EXPEDITION_ABYSS share a label but are distinct values.
/// </summary>
public enum EDefaultBGMType {
    NONE,
    //!< 타이틀 화면
    TITLE_SCENE,
    //!< 마을 : 도시
    VILLAGE,
    //!< 영웅 
    UNIT,
    //!< 전투
    BATTLE,
    //!< 원정
    EXPEDITION,
    //!< 리그
    LEAGUE,
    //!< 마을 : 상점
    VILLAGE_MARKET,
    //!< 마을 : 정거장
    VILLAGE_TRAIN_STATION,
    //!< 마을 : 대사관
    VILLAGE_EMBASSY,
    //!< 마을 : 콘서트
    VILLAGE_CONCERT,
    //!< 마을 : 회관
    VILLAGE_HALL,
    //!< 원정 : 심연
    ABYSS,
    //!< 원정 : 심연
    EXPEDITION_ABYSS,
    //!< 원정 : 기습
    EXPEDITION_AMBUSH,
    //!< 원정 : 격돌
    EXPEDITION_CLASH,
    //!< 원정 : 악몽
    EXPEDITION_NIGHTMARE,
    //!< 원정 : 도굴 (보물상자 원정)
    EXPEDITION_THIEFCHEST,
    //!< 원정 : 정령
    EXPEDITION_SLIME,
    //!< 원정 : 정수났
    EXPEDITION_ESSENCE,
    //!< 원정 : 월식
    EXPEDITION_ECLIPSE,
    //!< 원정 : 사건
    EXPEDITION_INCIDENT,
    //!< 마을 : 인앱 샵
    IN_APP_SHOP,
    //!< 마을 : 일반 상점 배경음 (없다...)
    MARKET_ORDINARY,
    //!< 스토리
    STORY,
    //!< 유물
    RELIC,
}
