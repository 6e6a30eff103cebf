/*
 * Five FuncResBase payloads, each pairing a list of added-value results with one EventMgr event
 * record: login, IAR, ConnTime, and two for the daily event.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Types.Valu;
namespace FF.Res
{
	[System.Serializable]
	public class EventTakeLoginEventReward: FuncResBase
	{
        public List<AddValuResult> addValuResults;

        public EventMgr.LoginEvent loginEvent;

    }

	[System.Serializable]
	public class EventTakeIAREventReward: FuncResBase
	{
        public List<AddValuResult> addValuResults;

        public EventMgr.IAREvent iarEvent;

    }

	/// <summary>
	/// Same fields as EventTakeDailyEventReward below.
	/// </summary>
	[System.Serializable]
	public class EventFinishDailyEvent: FuncResBase
	{

        public List<AddValuResult> addValuResults;

        public EventMgr.DailyEvent dailyEvent;

    }

	[System.Serializable]
	public class EventTakeDailyEventReward: FuncResBase
	{
        public List<AddValuResult> addValuResults;

        public EventMgr.DailyEvent dailyEvent;

    }

	[System.Serializable]
	public class EventTakeConnTimeEventReward: FuncResBase
	{
        public List<AddValuResult> addValuResults;

        public EventMgr.ConnTimeEvent connTimeEvent;

    }

}
