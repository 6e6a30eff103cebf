/*
 * Market responses that return new product lists or an updated bought count.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class MarketOpenSet : FuncResBase
  {
    public List<Market.MarketPrd> newPrds;
    /// <summary>
    /// True only when newPrds is non-null and holds at least one product.
    /// </summary>
    public bool IsRefreshed { get { return this.newPrds != null && this.newPrds.Count > 0; } }
  }

  [Serializable]
  public class MarketRefreshSet : FuncResBase
  {
    public List<Market.MarketPrd> newPrds;
  }

  [Serializable]
  public class MarketBuyPrd : FuncResWithAddValuRes
  {
    public int newBoughtCnt;
  }
}
