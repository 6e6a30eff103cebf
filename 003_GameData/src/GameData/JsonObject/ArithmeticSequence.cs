/*
 * Data row holding an arithmetic sequence's first term and common difference as strings.
 */
using System;

namespace GameData.JsonObject
{
    [Serializable]
    public class ArithmeticSequence : BaseWithStringID
    {
        public string initialTerm;
        public string commonDifference;
    }
}
