/// <summary>
/// Ranking kinds: Default (0) and Arena (1).
/// </summary>
public enum RankType
{
    Default = 0,
    Arena = 1,
}
