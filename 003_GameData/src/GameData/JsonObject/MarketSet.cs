/*
 * Market set row. Customize parses the optional region name and collects the costs of paid
 * refreshes from the MarketSetRefreshCost rows that carry this set's id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using FF;
using FF.Types.Valu;

using GameEnums;

namespace GameData.JsonObject {
[Serializable]
public class MarketSet : BaseWithStringID {
    public const string SetID_MISC = "MISC"; // 대량 아이템 구매 매대

    public string region;
    public GameEnums.Region Region { get; private set; } = GameEnums.Region.NULL_VAL;

    [SerializeField]
    private int refreshCount;
    protected List<ValuObj> RefreshCosts;

    public bool IsPaidRefreshable() {
        return refreshCount > 0;
    }

    public int GetMaxPaidRefreshCount() {
        return refreshCount;
    }

    /// <summary>
    /// count is 1-based, so the first paid refresh reads index 0.
    /// </summary>
    public ValuObj GetRefreshCostFor(int count) {
        return RefreshCosts[count - 1];
    }

    public override void Customize(IGameData gameData) {
        base.Customize(gameData);

        // An empty region leaves Region at NULL_VAL, and a non-empty name that is not a Region
        // makes Enum.Parse throw.
        if( !String.IsNullOrEmpty(region) )
            Region = (GameEnums.Region)Enum.Parse(typeof(GameEnums.Region), region);

        RefreshCosts = new List<ValuObj>();

        var refreshCosts = gameData.GetList<MarketSetRefreshCost>().FindAll(e => e.marketSetID == this.id);

        // Looks up counts 1 through N, where N is the number of matching rows, so the list index
        // is count minus one whatever the table order.
        for( int i = 1; i <= refreshCosts.Count; ++i ) {
            var refreshCost = refreshCosts.Find(e => e.marketSetID == this.id && e.count == i);
            RefreshCosts.Add(refreshCost.refreshCostValu);
        }
    }
}
}
