/// <summary>
/// Office search slot state returned (as int) by WorldContext.GetOfficeSearchSlotState. The values
/// line up with UI.ESearchAnimState (None, Dispatch, Dispatched, Reward), which callers cast into.
/// </summary>
public enum SearchState
{
    NotStarted,
    New,
    InProgress,
    Complete,
}
