/*
 * Ranking query responses, each a list of entries with a readable ToString, plus a field-less
 * order reward response that inherits addValuResults.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class RankQueryRank : FuncResBase
  {
    public List<Rank> ranks;

    [Serializable]
    public class Rank
    {
      public string plGaUID;
      public long score;
      public int rank;

      public override string ToString()
      {
        // For example, rank 3, plGaUID abc and score 1200 give "Rank 3: abc - 1200"; a null
        // plGaUID prints as empty.
        return string.Format("Rank {0}: {1} - {2}", this.rank, this.plGaUID, this.score);
      }
    }
  }

  [Serializable]
  public class RankQueryTopRanks : FuncResBase
  {
    public List<TopRank> ranks;

    [Serializable]
    public class TopRank
    {
      public string rankingID;
      public string plGaUID;
      public long score;
      public int rank;

      public override string ToString()
      {
        // Prints rankingID where Rank prints its rank number, and leaves the rank out entirely.
        return string.Format("TopRank {0}: {1} - {2}", this.rankingID, this.plGaUID, this.score);
      }
    }
  }

  [Serializable]
  public class RankQueryTopOrders : FuncResBase
  {
    public List<TopOrder> ranks;

    [Serializable]
    public class TopOrder
    {
      public string rankTableID;
      public string plGaUID;

      public override string ToString()
      {
        // String concatenation turns a null rankTableID or plGaUID into empty text instead of
        // throwing.
        return "TopRankOrder " + this.rankTableID + ": " + this.plGaUID;
      }
    }
  }

  [Serializable]
  public class RankTakeOrderReward : FuncResWithAddValuRes
  {
  }
}
