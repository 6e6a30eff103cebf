/*
 * Daily event reward row listing reward values for an event at a given point value.
 */
using System;
using System.Collections.Generic;

using FF.Types.Valu;

namespace GameData.JsonObject
{
[ Serializable ]
public class DailyEventReward : BaseWithStringID
{ // csv data : #025_EventDailyReward.csv
    public string eventID;
    public int point;
    public List< ValuObj > rewValus;
}
}
