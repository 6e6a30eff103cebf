/*
 * Unlock rule keyed by a required first embassy region level. It stays locked while the state's
 * level is below regLv.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject
{
[ Serializable ]
public class EmbReg1stLvUnlock : UnlockBase
{
    public override object GetTableKey() { return regLv; }
    
    public int Region1stLevel
    {
        get { return regLv; }
    }

    public override bool IsStateLocked( IUnlockState state )
    {
        // With regLv 5, level 4 is locked and level 5 unlocks.
        return state.GetEmbassyRegion1stLevelForUnlock() < regLv;
    }

    public override string GetLockAlertMessage()
    {
        return string.Format( GameData.GetTextResolve( "LOCKED_BY_REGION_LEVEL" ), regLv );
    }

    [ SerializeField ]
    private int regLv;
}
}
