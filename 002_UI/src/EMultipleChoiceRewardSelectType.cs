/// <summary>
/// Reward choice modes: pick a single reward, or raise or lower multiple counts.
/// </summary>
public enum EMultipleChoiceRewardSelectType
{
    SINGLE_SELECT,
    MULTIPLE_INCREASE,
    MULTIPLE_DECREASE,
}
