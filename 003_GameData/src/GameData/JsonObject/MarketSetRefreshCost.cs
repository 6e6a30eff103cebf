/*
 * Cost of the nth paid refresh of one market set, where count is n.
 */
using UnityEngine;
using System;
using FF.Types.Valu;

namespace GameData.JsonObject {
[Serializable]
public class MarketSetRefreshCost : BaseWithStringID {
    public string marketSetID;
    public int count;
    public ValuObj refreshCostValu;
}
}
