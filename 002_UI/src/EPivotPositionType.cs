/// <summary>
/// Horizontal pivot choices: LEFT (0), CENTER (1) and RIGHT (2).
/// </summary>
public enum EPivotPositionType
{
    LEFT, 
    CENTER, 
    RIGHT
}
