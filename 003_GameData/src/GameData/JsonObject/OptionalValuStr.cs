/*
 * Data row pairing an integer id with a list of valus.
 */
using FF.Types.Valu;
using System;
using System.Collections.Generic;

using GameEnums;

namespace GameData.JsonObject {
[Serializable]
public class OptionalValuStr : Base {
    public int id;
    public List<ValuObj> arrValus;
}
}
