/*
 * Element damage bonus row for an attacker/defender element pair. The table cache groups rows by
 * attacking element.
 */
using System;

namespace GameData.JsonObject
{
[ Serializable ]
public class ElemBonus : BaseGen< ElemBonus >
{
    public string atkElemType;
    public string defElemType;
    public float  dmgBonusPct;

    public override void StaticSetupTableCache( DataTable< ElemBonus > dt )
    {
        foreach ( ElemBonus data in dt.GetRows() )
        {
            dt.GetSubList( data.atkElemType ).Add( data );
        }
    }
}
}
