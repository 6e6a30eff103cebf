/*
 * Holds a read-only snapshot of one market product for a player: the set and product definitions,
 * the bought count, and the open id the list was fetched under, checked against the current open
 * instance. Derived properties answer limit and expiry checks, and PriceValu asks the product for
 * its price at a discount rate read from the world context.
 */
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameData.JsonObject;

namespace FF.World.Market
{
    public readonly struct MarketPrdState
    {
        public readonly MarketSet               dMarketSet;
        public readonly MarketPrd               dMarketPrd;
        public readonly int                     boughtCnt;
        public readonly string                  msOpenIDOfList;
        public readonly ContOpenInst            coInstMSNow;

        public MarketPrdState(MarketSet dMarketSet, MarketPrd dMarketPrd, 
                              int boughtCnt, string msOpenIDOfList, ContOpenInst coInstMSNow)
        {
            this.dMarketSet     = dMarketSet;
            this.dMarketPrd     = dMarketPrd;
            this.boughtCnt      = boughtCnt;
            this.msOpenIDOfList = msOpenIDOfList;
            this.coInstMSNow    = coInstMSNow;
        }

        public bool     IsLimited       => dMarketPrd.limitCount > 0;
        public int      LimitCount      => dMarketPrd.limitCount;
        /// <summary>
        /// The list is stale when the set has no current open instance, or it has reopened under an
        /// open id that differs from the stored one.
        /// </summary>
        public bool     IsExpired       => coInstMSNow == null || msOpenIDOfList != coInstMSNow.openID;
        /// <summary>
        /// With limitCount 3, a boughtCnt of 3 is over the limit and 2 is not; a limitCount of 0
        /// never counts as over.
        /// </summary>
        public bool     IsOverLimit     => dMarketPrd.limitCount == 0 ? false : boughtCnt >= dMarketPrd.limitCount;

        public double   PrdDiscountRate
        {
            get
            {
                // Markets outside YGGD2000 use the embassy region's rate; YGGD2000 scans reward
                // buffs instead.
                if(dMarketSet.Region != GameEnums.Region.YGGD2000)
                {
                    return Contexts.World.GetEmbassyRegionMarketDiscountRate(dMarketSet.Region);
                }
                else
                {
                    var dictRewBuff = Contexts.World.CalcRewardBuffs(GameEnums.PsvEffRewardFeature.UnlockMarketType);

                    foreach (var s in dictRewBuff.Keys)
                    {
                        var dictValPct = dictRewBuff[s];
                        if (dictValPct.ContainsKey(nameof(GameEnums.PsvEffRewardType.EmbassyUnlockMarketType)))
                        {
                            // The first EmbassyUnlockMarketType value met in dictionary
                            // enumeration order wins, divided by 100, so a value of 15 gives a
                            // rate of 0.15.
                            return dictValPct[nameof(GameEnums.PsvEffRewardType.EmbassyUnlockMarketType)] / 100f;
                        }
                    }

                    // No matching buff entry means no discount.
                    return 0.0;
                }
            }
        }

        /// <summary>
        /// PrdDiscountRate is recomputed on each access, so the buffs are queried again every time.
        /// </summary>
        public ValuObj  PriceValu => dMarketPrd.GetPriceValu(PrdDiscountRate);
    }
}
