/*
 * Connection-time event row holding minute and minimum-level lists and an expireDay count.
 */
using System;
using System.Collections.Generic;

namespace GameData.JsonObject
{
[ Serializable ]
public class ConnTimeEvent: BaseWithStringID
{ // csv data : #020_EventConnTime.csv.txt
    public List< int > minutes;
    public List< int > minLevels;
    public int         expireDay;
}
}
