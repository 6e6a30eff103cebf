/*
 * Constant row mapping a string key, which is its table key, to a ValuObj.
 */
using System;
using FF.Types.Valu;
using UnityEngine;

namespace GameData.JsonObject
{
[ Serializable ]
public class ConstValu : Base
{
    public string key;
    public ValuObj valuObj;

    public override object GetTableKey()
    {
        return key;
    }
}
}
