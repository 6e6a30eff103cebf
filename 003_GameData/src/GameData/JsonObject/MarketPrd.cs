/*
 * Market product row pairing a sold valu with a price and a purchase limit.
 */
using UnityEngine;
using System;

using FF.Types;
using FF.Types.Valu;

using GameEnums;

namespace GameData.JsonObject {
[Serializable]
public class MarketPrd : BaseWithStringID {
    public ValuObj valu;

    [SerializeField]
    protected ValuObj priceValu;

    public int limitCount;

    public ValuObj GetPriceValu(double discountRate) {
        // A rate of 0 returns the stored price object itself, not a copy.
        if( discountRate == 0 )
            return priceValu;

        ValuObj costValu = ValuObj.CreateCopy(priceValu);

        // cost에 할인율 적용 하기
        long costCount = (long)(priceValu.GetCount() * (1.0 - discountRate));
        costCount = Math.Max(1L, costCount);
        costValu.SetCount(costCount);
        return costValu;
    }
}
}
