/// <summary>
/// Rarity star display states: filled, empty or inactive.
/// </summary>
public enum ERarityStarState
{
    FILLED,
    EMPTY,
    INACTIVE,
}
