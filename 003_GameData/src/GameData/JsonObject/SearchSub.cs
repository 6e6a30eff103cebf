/*
 * String-keyed search sub row that holds only a unit count.
 */
namespace GameData.JsonObject
{
    using System;
    using UnityEngine;

    [Serializable]
    public class SearchSub : BaseGenWithStringID<SearchSub>
    {
        public int unitCount;
    }
}
