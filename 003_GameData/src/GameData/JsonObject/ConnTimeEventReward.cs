/*
 * Connection-time reward row for an event, level range and minute, with reward values. The table
 * cache groups rows by event ID.
 */
using System;
using System.Collections.Generic;

using FF.Types.Valu;

namespace GameData.JsonObject
{
[ Serializable ]
public class ConnTimeEventReward : BaseGenWithStringID< ConnTimeEventReward >
{ // csv data : #021_EventConnTimeReward.csv.txt
    public string eventID;
    public Int32  minLevel;
    public Int32  maxLevel;
    public Int32  minute;

    public List< ValuObj > rewValus;
    
        
    
    public override void StaticSetupTableCache( DataTable< ConnTimeEventReward > dt )
    {
        // Rows with the same eventID share one sub-list, in table row order.
        foreach ( ConnTimeEventReward row in dt.GetRows() )
        {
            dt.GetSubList( row.eventID ).Add( row );
        }
    }
}
}
