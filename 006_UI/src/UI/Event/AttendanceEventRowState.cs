namespace UI.Event
{
    /// <summary>
    /// Claim state of an attendance row.
    /// </summary>
    public enum AttendanceEventRowState
    {
        Obtainable, // 수령 가능 상태 
        Obtained, // 수령 완료 상태 
        Unobtainable, // 수령 못함 상태
    }
}
