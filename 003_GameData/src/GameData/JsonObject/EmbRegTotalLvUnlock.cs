/*
 * Unlock rule keyed by a required total embassy region level, with a lock message that formats
 * that level into resolved text.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject
{
[ Serializable ]
public class EmbRegTotalLvUnlock : UnlockBase
{
    public override object GetTableKey()
    {
        return regLv;
    }
    
    public int RegionTotalLevel
    {
        get { return regLv; }
    }

    public override bool IsStateLocked( IUnlockState state )
    {
        // Strict less-than means that reaching exactly regLv unlocks, e.g. a total of 12 against
        // regLv 12.
        return state.GetEmbassyRegionTotalLevelForUnlock() < regLv;
    }
    
    public override string GetLockAlertMessage()
    {
        return string.Format( GameData.GetTextResolve( "LOCKED_BY_TOTAL_REGION_LEVEL" ), regLv );
    }

    [ SerializeField ]
    private int regLv;
}
}
