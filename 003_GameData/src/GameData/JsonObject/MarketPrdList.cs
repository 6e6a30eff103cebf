/*
 * Row linking a product list to a market set ID with a minEmbassyLv value.
 */
using UnityEngine;
using System;

using GameEnums;

namespace GameData.JsonObject {
[Serializable]
public class MarketPrdList : BaseWithStringID {
    public string marketSetID;
    public int minEmbassyLv;
}
}
