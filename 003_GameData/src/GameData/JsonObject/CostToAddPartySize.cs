/*
 * Row pairing a party size, used as its int table key, with a cost.
 */
using System;

namespace GameData.JsonObject
{

[ Serializable ]
public class CostToAddPartySize : Base
{
    public int size;
    public int cost;

    public override object GetTableKey()
    {
        return size;
    }
}
}
