/*
 * Daily event row placing an assignment ID at a day and number within an event.
 */
using System;

namespace GameData.JsonObject
{
[ Serializable ]
public class DailyEventAsmt : BaseWithStringID
{ // csv data : #024_EventDaily.csv
    public string eventID;
    public int day;
    public int no;
    public string asmtID;
}
}
