/*
 * Serializable record listing the order rewards already taken, by string ID.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
    [Serializable]
    public class RankReward
    {
        public List<string> orderTaken;
    }
}
