public enum EEventState
{
    NONE,
    HAS_EVENT,
    EMPTY_EVENT
}

/// <summary>
/// Description texts give each type a separate display name from its member name.
/// </summary>
public enum EEventType
{
    NONE,
    [System.ComponentModel.Description("Attendance")]// 일주일동안 접속하면 보상 이벤트
    SEVEN_DAY_ACCESS,
    [System.ComponentModel.Description("Accumulate")]// 누적 접속 보상 이벤트
    ACCUMULATED_ACCESS,
    [System.ComponentModel.Description("HotTime")]
    HOT_TIME
}
