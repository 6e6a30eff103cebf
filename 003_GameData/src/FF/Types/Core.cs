/*
 * Defines the string id formats for gear and relics, with parsing, formatting, equality and
 * implicit conversions both ways. A ColdGearID text is the gear id followed by '#'-separated
 * tagged tokens: U for upgrade, P for point and M for the mcItemID. A ColdRelicID text is "CR#"
 * followed by the relic id. Because of the implicit operators, a plain string assigned to either
 * type is parsed on the spot, and an invalid string throws during that assignment.
 */
using System;
using System.Linq;
using System.Text;
using GameEnums;
using UnityEngine;

namespace FF.Types
{
    /// <summary>
    /// Immutable gear id whose text form is
    /// "gearID#U&lt;upgrade&gt;[#P&lt;point&gt;][#M&lt;mcItemID&gt;]". For example, "G1#U3#P10#MX"
    /// gives gearID G1, upgrade 3, point 10 and mcItemID X.
    /// </summary>
    [Serializable]
    public class ColdGearID
    {
        public readonly string gearID;
        public readonly int    upgrade;
        public readonly int    point;
        public readonly string mcItemID;
        
        public ColdGearID(string gearID, int upgrade, int point, string mcItemID)
        {
            this.gearID = gearID;
            this.upgrade = upgrade;
            this.point = point;
            this.mcItemID = mcItemID;
        }

        public bool IsMCItemValid => !string.IsNullOrEmpty(mcItemID);

        public static ColdGearID FromGearID(string gearID)
        {
            return new ColdGearID(gearID, 0, 0, null);
        }

        /// <summary>
        /// Throws ArgumentNullException for blank input and FFException for a blank gear id, an
        /// empty token or an unparsable value. Fields with no token keep their defaults: 0, 0 and
        /// null.
        /// </summary>
        public static ColdGearID ParseColdGearID(string cgID)
        {
            if (string.IsNullOrWhiteSpace(cgID))
                throw new ArgumentNullException("Invalid ColdGearID ["+cgID+"]");
            
            var toks = cgID.Split('#');
            if (toks.Length < 1)
                throw new ArgumentNullException("Invalid ColdGearID ["+cgID+"]");
            
            // tok[0] same as gearID
            var gearID = toks[0];
            if (string.IsNullOrWhiteSpace(gearID))
                throw new FFException("gearID empty in ColdGearID ["+cgID+"]");
            
            int upgrade = 0;
            int point = 0;
            string mcItemID = null;
            
            for (int i = 1; i < toks.Length; i++)
            {
                var tok = toks[i];
                if (string.IsNullOrWhiteSpace(tok))
                    throw new FFException($"token [{tok}] at index {i} in ColdGearID [{cgID}] empty");

                // When any tokens follow the gear id, the first one must be the U token. P and M
                // may then come in any order.
                if (i == 1 && !tok.StartsWith("U"))
                    throw new FFException("the second token is not U in ColdGearID [" + cgID + "] empty");

                // An unknown tag is skipped, and a repeated tag overwrites the earlier value, so
                // "G1#U1#U2" gives upgrade 2.
                var ttag = tok[0];
                switch (ttag)
                {
                    case 'P':
                        if (tok.Length <= 1)
                            throw new FFException("point value is not given for token P in ColdGearID [" + cgID + "]");
                        
                        if (!Int32.TryParse(tok.Substring(1), out point))
                            throw new FFException("failed to parse point value [" + tok.Substring(1) + "] in ColdGearID [" + cgID + "]");
                      
                        break;
                    case 'M':
                        if (tok.Length <= 1)
                            throw new FFException("mcItemID value is not given for token M in ColdGearID [" + cgID + "]");   
                        
                        mcItemID = tok.Substring(1);
                        break;
                    case 'U':
                        if (tok.Length <= 1)
                            throw new FFException("upgrade value is not given for token U in ColdGearID [" + cgID + "]");
                        
                        if (!Int32.TryParse(tok.Substring(1), out upgrade))
                            throw new FFException("failed to parse upgrade value [" + tok.Substring(1) + "] in ColdGearID [" + cgID + "]");
                        
                        break;
                    default:
                        break;
                }
            }

            return new ColdGearID(gearID, upgrade, point, mcItemID);
        }

        /// <summary>
        /// "#U" is always written, while P is written only when above 0 and M only when set.
        /// Parsing "G1" and printing it therefore gives "G1#U0", and a zero or negative point is
        /// left out of the text.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(gearID);
            sb.Append("#U").Append(upgrade);
            
            if(point > 0)
                sb.Append("#P").Append(point);
            if(!string.IsNullOrEmpty(mcItemID))
                sb.Append("#M").Append(mcItemID);
            
            return sb.ToString();
        }

        /// <summary>
        /// Same as Equals except that point is ignored, so "G1#U3#P5" and "G1#U3#P9" match here but
        /// are not equal.
        /// </summary>
        public bool IsSamePerf(ColdGearID other)
        {
            return gearID == other.gearID && upgrade == other.upgrade && mcItemID == other.mcItemID;
        }

        protected bool Equals(ColdGearID other)
        {
            return gearID == other.gearID && upgrade == other.upgrade && point == other.point && mcItemID == other.mcItemID;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is ColdGearID && Equals((ColdGearID) obj);
        }

        /// <summary>
        /// Hashes the same four fields that Equals compares, so equal ids land in the same
        /// dictionary bucket.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (gearID != null ? gearID.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ upgrade;
                hashCode = (hashCode * 397) ^ point;
                hashCode = (hashCode * 397) ^ (mcItemID != null ? mcItemID.GetHashCode() : 0);
                return hashCode;
            }
        }

        // auto parsing the string
        public static implicit operator ColdGearID(string strID)
        {
            return ParseColdGearID(strID);
        }
        
        // auto stringify
        public static implicit operator string(ColdGearID cgIDObj)
        {
            // Converting a null ColdGearID throws NullReferenceException, because ToString is
            // called on it.
            return cgIDObj.ToString();
        }
    }
    
    
    /// <summary>
    /// Relic id whose only text form is "CR#&lt;relicID&gt;". Equality and hashing use relicID
    /// alone.
    /// </summary>
    [Serializable]
    public class ColdRelicID
    {
        public readonly string relicID;

        public ColdRelicID(string relicID)
        {
            this.relicID = relicID;
        }
        
        /// <summary>
        /// Requires at least two '#' tokens with "CR" first and a non-blank second token. Any later
        /// tokens are dropped, so "CR#A#B" parses to relicID A and prints as "CR#A".
        /// </summary>
        public static ColdRelicID ParseColdRelicID(string crID)
        {
            if (string.IsNullOrWhiteSpace(crID))
                throw new ArgumentNullException("Invalid ColdRelicID ["+crID+"]");
            
            var toks = crID.Split('#');
            if (toks.Length < 2)
                throw new ArgumentNullException("Invalid ColdRelicID ["+crID+"]");
            
            if(toks[0] != "CR")
                throw new FFException("Invalid ColdRelicID ["+crID+"]");
            
            var relicID = toks[1];
            if (string.IsNullOrWhiteSpace(relicID))
                throw new FFException("relicID empty in ColdRelicID ["+crID+"]");

            return new ColdRelicID(relicID);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("CR#");
            sb.Append(relicID);
            return sb.ToString();
        }

        protected bool Equals(ColdRelicID other)
        {
            return relicID == other.relicID;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is ColdRelicID && Equals((ColdRelicID) obj);
        }

        public override int GetHashCode()
        {
            return relicID?.GetHashCode() ?? 0;
        }
        
        // auto parsing the string
        public static implicit operator ColdRelicID(string strID)
        {
            return ParseColdRelicID(strID);
        }
        
        // auto stringify
        public static implicit operator string(ColdRelicID crIDObj)
        {
            return crIDObj.ToString();
        }

    }
}
