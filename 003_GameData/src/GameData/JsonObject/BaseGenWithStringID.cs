/*
 * Generic row base keyed by a string id. It reports test data by id prefix and copies id into an
 * Obscured field in SetupSecurity.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
[ Serializable ]
public class BaseGenWithStringID< T_TABLE > : BaseGen< T_TABLE >,
                                              ISecureGameData
    where T_TABLE : Base
{
    public string id;

    public override object GetTableKey()
    {
        return id;
    }

    public override bool IsTestData()
    {
        // IsTestPrefixed lower-cases the id, so a null id throws there.
        return IsTestPrefixed( id );
    }

    public virtual void SetupSecurity()
    {
        id_s = id;
    }

    [ NonSerialized ] public ObscuredString id_s;
}
}
