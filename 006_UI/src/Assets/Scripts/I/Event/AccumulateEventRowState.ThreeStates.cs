namespace Assets.Scripts.I.Event
{
    /// <summary>
    /// Claim state of an accumulate row, with the same three states as the attendance row.
    /// </summary>
    public enum AccumulateEventRowState
    {
        Obtainable,  // 수령 가능 상태 
        Obtained,    // 수령 완료 상태 
        Unobtainable // 수령 못함 상태
    }
}
