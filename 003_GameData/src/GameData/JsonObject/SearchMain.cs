/*
 * Search entry row with an index, region name, sub page id and unlock id. Its Region property
 * turns the region string into an enum value.
 */
namespace GameData.JsonObject
{
    using System;
    using UnityEngine;

    [Serializable]
    public class SearchMain : BaseGenWithStringID<SearchMain>
    {
        public int index;
        public string region;
        public string subPageID;
        public string unlockID;

        private GameEnums.Region _region = GameEnums.Region.NULL_VAL;
        public GameEnums.Region Region
        {
            get
            {
                // Parses once and caches the result, with NULL_VAL marking not yet parsed. An
                // empty region stays NULL_VAL, and a name that matches no enum member makes
                // Enum.Parse throw.
                if(_region == GameEnums.Region.NULL_VAL && !string.IsNullOrEmpty(region))
                    _region = (GameEnums.Region)Enum.Parse(typeof(GameEnums.Region), region);

                return _region;
            }
        }
    }
}
