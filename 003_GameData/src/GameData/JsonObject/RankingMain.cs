/*
 * Ranking row whose region string is parsed lazily into an enum and cached.
 */
using System;
using GameData;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class RankingMain : BaseGenWithStringID<RankingMain>
    {
        public string rankingID;
        public string region;
        public bool rankOpen;
        public string rankTitle;

        GameEnums.Region _region = GameEnums.Region.NULL_VAL;

        public GameEnums.Region Region
        {
            get
            {
                // NULL_VAL marks a region not parsed yet. An empty region keeps it and is checked
                // again on each read, and an unknown name makes Enum.Parse throw.
                if (_region == GameEnums.Region.NULL_VAL && !string.IsNullOrEmpty(region))
                    _region = (GameEnums.Region)Enum.Parse(typeof(GameEnums.Region), region);

                return _region;
            }
        }
    }
}
