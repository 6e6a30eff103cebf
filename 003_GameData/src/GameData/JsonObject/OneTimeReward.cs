/*
 * Data row holding a list of reward valus under a string ID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameData;
using FF.Types.Valu;

namespace GameData.JsonObject {
[Serializable]
public class OneTimeReward: BaseWithStringID {
    public List<ValuObj> arrResValus;
}
}
