/// <summary>
/// Immutable record of which rows and slots a scroll view covers; properties are set only through
/// the constructor.
/// </summary>
public struct CalculatedSlotIndexInfo
{
	public int TopRowIndex { get; private set; }

	public int BottomRowIndex { get; private set; }

	public int TopRowFirstSlotIndex { get; private set; }

	public int LastSlotIndex { get; private set; }

	/// <summary>The top row as the grids number their rows (TopRowIndex).</summary>
	public int TopRowNumber => TopRowIndex;

	/// <summary>The last row as the grids number their rows (BottomRowIndex).</summary>
	public int LastRowNumber => BottomRowIndex;

	public CalculatedSlotIndexInfo(int nTopRowIndex,int nBottomIndex,int nTopRowFirstSlotIndex,int nLastSlotIndex)
	{
		TopRowIndex = nTopRowIndex;
		BottomRowIndex = nBottomIndex;
		TopRowFirstSlotIndex = nTopRowFirstSlotIndex;
		LastSlotIndex = nLastSlotIndex;
	}
}
