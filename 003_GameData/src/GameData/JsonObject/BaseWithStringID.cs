/*
 * Non-generic counterpart of the string-keyed base: id is the table key, test rows are recognised
 * by id prefix, and SetupSecurity mirrors id into id_s.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
[Serializable]
public abstract class BaseWithStringID : Base, ISecureGameData
{
    public string id;
    public override object GetTableKey()
    {
        return id;
    }
    
    public override bool IsTestData()
    {
        return IsTestPrefixed( id );
    }

    public virtual void SetupSecurity()
    {
        id_s = id;
    }

    [ NonSerialized ]
    public ObscuredString id_s;
}
}
