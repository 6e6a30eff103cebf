/*
 * Serializable account record: the current identity as Guid and PassKey, the last server used and
 * a country code, with obsolete per-instance entries kept beside them.
 */
using System;
using System.Collections.Generic;

namespace Start.Data
{
    [Serializable]
    [Obsolete]
    public class AccInst
    {
        public string Guid;
        public string AccKey;
        public string LocalNick;
        public double createDate;
        
        public AccInst(string guid, string accKey, string localNick, double date)
        {
            Guid = guid;
            AccKey = accKey;
            LocalNick = localNick;
            createDate = date;
        }
    }

    [Serializable]
    public class AccInfo
    {
        [Obsolete]
        public const        int            MAX_INSTS = 5;

        [Obsolete]
        public List<AccInst> AccInsts;
        public string Guid;
        public string PassKey;
        public string LastServerID;
        public string CountryCode;
        
        /// <summary>
        /// Both Guid and PassKey must be non-empty; either one being null or empty makes the
        /// account invalid.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Guid) && !string.IsNullOrEmpty(PassKey);

        public bool IsLastServerValid => !string.IsNullOrEmpty(LastServerID);

        public AccInfo()
        {
            AccInsts = new List<AccInst>();
        }
        
        [Obsolete]
        public AccInst GetInst(int idx)
        {
            // An index at or past the count returns null; a negative index still reaches the list
            // indexer and throws.
            if (AccInsts.Count <= idx)
                return null;
            return AccInsts[idx];
        }
    }
}
