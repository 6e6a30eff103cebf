/// <summary>
/// Nine tooltip pivots laid out as a three-by-three grid, read row by row.
/// </summary>
public enum ETooltipPivotType {
    TOP_LEFT, TOP_CENTER, TOP_RIGHT,
    CENTER_LEFT, CENTER, CENTER_RIGHT,
    BOTTOM_LEFT, BOTTOM_CENTER, BOTTOM_RIGHT
}
