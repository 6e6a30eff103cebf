/// <summary>
/// UI state enums for gear selection, reroll requests, idle battle timing, zone flags and zone
/// clear animations.
/// </summary>
public enum ESelectedColdGearState {
    NONE,
    PREVIEW_MAX_UPGRADE_STEP, 
    ALREADY_MAX_UPGRADE_STEP, 
    POSSIBLE_ADD, 
    POSSIBLE_RELEASE, 
    IMPOSSIBLE_ADD,
}
public enum ERequestRerollState {
    NONE,
    REQUEST_START,
    REQUEST_FINISH,
}
public enum EIdleBattleElapsedTimeState {
    NONE,
    PLAY,
    PAUSE,
}
public enum EZoneFlagAnimationType {
    NONE,
    IDLE,
    CLEAR,
    CLEARED,
    IDLE_BATTLE,
}

public enum EZoneFlagActiveState {
    NONE,
    SET_FINISH,
}

/// <summary>
/// Marks the zones one to three places past the last cleared zone, with values 1 to 3.
/// </summary>
public enum EZoneFlagOrder {
    NONE,
    LAST_CLEAR_ZONE_NEXT_ONE,
    LAST_CLEAR_ZONE_NEXT_TWO,
    LAST_CLEAR_ZONE_NEXT_THREE,
}

public enum EZoneClearState {
    NONE,
    ORDER_CLEAR,
    AREA_CLEAR,
}

/// <summary> Zone 클리어 애니메이션 상태 </summary>
public enum EZoneClearAnimationState {
    NONE,
    STEP_1_START_ZONE_CLEAR_ANIMATION,
    STEP_2_READY_MOVE_MAP_ANIMATION,
    STEP_3_START_MOVE_MAP_ANIMTAION,
    STEP_4_FINISH_ALL_ANIMATION,
    /// <summary>
    /// STEP_0_NONE is an alias that shares value 0 with NONE, not a separate state.
    /// </summary>
    STEP_0_NONE = NONE,
}
