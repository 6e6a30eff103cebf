/*
 * Daily event type row with a day count and an expiry day.
 */
using System;

namespace GameData.JsonObject
{
[ Serializable ]
public class DailyEventType : BaseWithStringID
{ // csv data : #023_EventDailyType.csv
    public int dayCount;
    public int expireDay;
}
}
