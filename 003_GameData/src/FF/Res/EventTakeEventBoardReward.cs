/*
 * Extends FuncResWithAddValuRes with a single EventMgr.EventBoard field.
 */
using FF.Types.Valu;
using GEnums = GameEnums;

namespace FF.Res
{
	[System.Serializable]
	public class EventTakeEventBoardReward: FuncResWithAddValuRes
	{
		public EventMgr.EventBoard eventBoard;

    }
}
