/*
 * Models one game reward or cost as a tagged union: the category string picks which of the CRN,
 * ITM, UNT, GER, RLC or HXP sub-objects is set, and optional key/value props go alongside. Factory
 * methods build each kind, and the copy constructor deep-copies the sub-objects and props. Count,
 * type and string helpers switch on the parsed Category. ValuObjUtil merges values into lists,
 * adding into the first mergeable entry or appending the value itself or a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FF.Types.Valu
{
    [Serializable]
    public class ValuObj
    {
        /// <summary>
        /// Raw category name; Category parses it on every read and throws when it is null or not a
        /// member name.
        /// </summary>
        public string category;

        public ValuCRN CRN;
        public ValuITM ITM;
        public ValuUNT UNT;
        public ValuGER GER;
        public ValuRLC RLC;
        public ValuHXP HXP;

        public List<ValuProp> props;

        public Category Category => (Category)Enum.Parse(typeof(Category), category);

        /// <summary>
        /// Protected, so outside code builds values through the Create methods and CreateCopy.
        /// </summary>
        protected ValuObj()
        {

        }

        /// <summary>
        /// Deep copy: each non-null sub-object and every prop is rebuilt, so changing counts on the
        /// copy leaves the source unchanged; IsIconNumberHidden is not carried over.
        /// </summary>
        protected ValuObj(ValuObj other)
        {
            category = other.category;
            if (other.CRN != null) CRN = new ValuCRN(other.CRN);
            if (other.ITM != null) ITM = new ValuITM(other.ITM);
            if (other.UNT != null) UNT = new ValuUNT(other.UNT);
            if (other.GER != null) GER = new ValuGER(other.GER);
            if (other.RLC != null) RLC = new ValuRLC(other.RLC);
            if (other.HXP != null) HXP = new ValuHXP(other.HXP);
            if (other.props != null)
            {
                props = new List<ValuProp>();
                foreach (ValuProp p in other.props) props.Add(new ValuProp(p));
            }
        }

        /// <summary>
        /// Uses the first prop with the key and returns def when props is null, the key is absent
        /// or the cast throws InvalidCastException; other errors from ChangeType, such as
        /// FormatException for "abc" to int, propagate.
        /// </summary>
        protected T GetValuProp<T>(string key, T def = default(T))
        {
            if (props == null) return def;
            var p = props.FirstOrDefault(_ => _.key == key);
            if (p == null) return def;
            try
            {
                return (T)Convert.ChangeType(p.val, typeof(T));
            }
            catch (InvalidCastException)
            {
                return def;
            }
        }

        /// <summary>
        /// Stores the value as text, replacing the first prop with this key or appending a new one;
        /// a null val throws at ToString.
        /// </summary>
        public void SetValuProp<T>(string key, T val)
        {
            if (props == null) props = new List<ValuProp>();
            foreach (var p in props)
            {
                if (p.key == key)
                {
                    p.val = val.ToString();
                    return;
                }
            }
            props.Add(new ValuProp() { key = key, val = val.ToString() });
        }

        public string GetPropBuffSrc()
        {
            return GetValuProp<string>("buffSrc");
        }

        /// <summary>
        /// A missing level prop means level 1.
        /// </summary>
        public int GetUNTPropLevel() {
            return GetValuProp<int>("level", 1);
        }

        public bool IsIconNumberHidden { get; protected set; }

        public bool IsValid
        {
            get
            {
                return !string.IsNullOrEmpty(category);
            }
        }

        public bool IsConsumable
        {
            get
            {
                // Compares the raw string, so unlike Category it does not throw on an unknown
                // name.
                return category == Category.CRN.ToString()
                    || category == Category.ITM.ToString();
            }
        }

        public bool IsStackable
        {
            get
            {
                return category == Category.CRN.ToString()
                    || category == Category.ITM.ToString()
                    || category == Category.GER.ToString();
            }
        }

        public bool IsCurrencyWithAmt(CrnType crnT)
        {
            // Category is parsed first, and a CRN value must have its CRN sub-object set.
            return (Category == Category.CRN && CRN.Type == crnT && CRN.amount > 0);
        }

        /// <summary>
        /// Values merge only when this one is stackable and both have the same buffSrc prop (both
        /// missing counts as equal), the same category and the same type key; UNT, RLC and HXP
        /// never merge.
        /// </summary>
        public bool IsMergableWith(ValuObj otherValu)
        {
            if (this.IsStackable == false) return false;

            string thisBuffSrc = this.GetPropBuffSrc();
            string thatBuffSrc = otherValu.GetPropBuffSrc();

            if (thisBuffSrc != thatBuffSrc) return false;

            if (Category != otherValu.Category) return false;
            switch (Category)
            {
                case Category.CRN: return CRN.type == otherValu.CRN.type;
                case Category.ITM: return ITM.itemID == otherValu.ITM.itemID;
                case Category.GER: return GER.gearID == otherValu.GER.gearID;
                default: return false;
            }
        }

        /// <summary>
        /// Matches on the type key alone, ignoring counts and props; any two HXP values match.
        /// </summary>
        public bool IsSameTypeWith(ValuObj valuOther)
        {
            if (Category != valuOther.Category) return false;
            switch (Category)
            {
                case Category.CRN: return CRN.type == valuOther.CRN.type;
                case Category.ITM: return ITM.itemID == valuOther.ITM.itemID;
                case Category.UNT: return UNT.unitID == valuOther.UNT.unitID;
                case Category.GER: return GER.gearID == valuOther.GER.gearID;
                case Category.RLC: return RLC.typeID == valuOther.RLC.typeID;
                case Category.HXP: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Compares full ToString output, so counts and the props in order must match as well.
        /// </summary>
        public bool IsStringEqual(ValuObj valuOther)
        {
            return ToString() == valuOther.ToString();
        }

        /// <summary>
        /// Adds the other value's count into this one in place, reading the other's sub-object for
        /// the same category, so callers check IsMergableWith first; UNT, RLC and HXP are left
        /// unchanged.
        /// </summary>
        public void AddInto(ValuObj valuToAdd)
        {
            switch (Category)
            {
                case Category.CRN: CRN.amount += valuToAdd.CRN.amount; break;
                case Category.ITM: ITM.count += valuToAdd.ITM.count; break;
                case Category.UNT: break;
                case Category.GER: GER.count += valuToAdd.GER.count; break;
            }
        }

        /// <summary>
        /// Returns a new value and leaves this one unchanged; props and IsIconNumberHidden are not
        /// carried over, and other categories give null. Example: ITM count 3 times 4 gives ITM
        /// count 12.
        /// </summary>
        public ValuObj MultiplyConsumable(int count)
        {
            switch (Category)
            {
                case Category.CRN: return CreateValuCRN(CRN.Type, CRN.amount * count);
                case Category.ITM: return CreateValuITM(ITM.itemID, ITM.count * count);
                case Category.GER: return CreateValuGER(GER.gearID, GER.count * count);
                default: return null;
            }
        }

        /// <summary>
        /// HXP and any other category give an empty string.
        /// </summary>
        public string GetTypeNameInCategory()
        {
            switch (Category)
            {
                case Category.CRN: return CRN.type;
                case Category.ITM: return ITM.itemID;
                case Category.UNT: return UNT.unitID;
                case Category.GER: return GER.gearID;
                case Category.RLC: return RLC.typeID;
                default: return "";
            }
        }

        /// <summary>
        /// UNT and RLC always count as 1, and HXP reports its xp.
        /// </summary>
        public long GetCount()
        {
            switch (Category)
            {
                case Category.CRN: return CRN.amount;
                case Category.ITM: return ITM.count;
                case Category.UNT: return 1;
                case Category.GER: return GER.count;
                case Category.RLC: return 1;
                case Category.HXP: return HXP.xp;
                default: throw new NotImplementedException("valuable category " + category);
            }
        }

        /// <summary>
        /// ITM, GER and HXP narrow the long to int, so values above int.MaxValue wrap in an
        /// unchecked context; UNT and RLC throw.
        /// </summary>
        public void SetCount(long value)
        {
            switch (Category)
            {
                case Category.CRN: CRN.amount = value; break;
                case Category.ITM: ITM.count = (int)value; break;
                case Category.GER: GER.count = (int)value; break;
                case Category.HXP: HXP.xp = (int)value; break;
                default: throw new NotImplementedException($"SetCount for {Category} not implemented.");
            }
        }

        /// <summary>
        /// Only CRN, ITM, UNT, GER and RLC are formatted, and any other category, HXP included,
        /// throws. Example: CRN type "A", amount 5, prop buffSrc=x gives "CRN/A/5/buffSrc=x".
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(category);
            switch (Category)
            {
                case Category.CRN: sb.Append('/').Append(CRN); break;
                case Category.ITM: sb.Append('/').Append(ITM); break;
                case Category.UNT: sb.Append('/').Append(UNT); break;
                case Category.GER: sb.Append('/').Append(GER); break;
                case Category.RLC: sb.Append('/').Append(RLC); break;
                default: throw new NotImplementedException("valuable category " + category);
            }
            if (props != null && props.Count > 0) sb.Append('/').Append(String.Join("&", props));
            return sb.ToString();
        }

        public static ValuObj CreateCopy(ValuObj valuObj)
        {
            // Null input gives null.
            if (valuObj == null) return null;
            return new ValuObj(valuObj);
        }

        public ValuObj CreateCopy()
        {
            return CreateCopy(this);
        }

        public static ValuObj CreateValuCRN(CrnType crnT, long amount = 1, bool numberHidden = false)
        {
            return new ValuObj()
            {
                category = Category.CRN.ToString(),
                CRN = new ValuCRN() { type = crnT.ToString(), amount = amount },
                IsIconNumberHidden = numberHidden
            };
        }

        public static ValuObj CreateValuITM(string itemID, int count = 1, bool numberHidden = false)
        {
            return new ValuObj()
            {
                category = Category.ITM.ToString(),
                ITM = new ValuITM() { itemID = itemID, count = count },
                IsIconNumberHidden = numberHidden,
            };
        }

        /// <summary>
        /// A key that parses as a CrnType, including a numeric string that Enum.TryParse accepts,
        /// becomes currency; any other key is an item ID with the amount narrowed to int.
        /// </summary>
        public static ValuObj CreateValuCrnOrItem(string key, long amount)
        {
            if (Enum.TryParse(key, out CrnType crnType)) {
                return CreateValuCRN(crnType, amount);
            }
            else {
                return CreateValuITM(key, (int)amount);
            }
        }

        public static ValuObj CreateValuGER(string gearID, int count = 1)
        {
            return new ValuObj()
            {
                category = Category.GER.ToString(),
                GER = new ValuGER() { gearID = gearID, count = count },
            };
        }

        public static ValuObj CreateValuUNT(string unitID)
        {
            return new ValuObj()
            {
                category = Category.UNT.ToString(),
                UNT = new ValuUNT() { unitID = unitID },
            };
        }

        public static ValuObj CreateValuRLC(string relicID)
        {
            return new ValuObj()
            {
                category = Category.RLC.ToString(),
                RLC = new ValuRLC() { typeID = relicID },
            };
        }

        public static ValuObj CreateValuHXP(int xp)
        {
            return new ValuObj()
            {
                category = Category.HXP.ToString(),
                HXP = new ValuHXP() { xp = xp },
            };
        }

        [Serializable]
        public class ValuCRN
        {
            public string type;
            public long amount;

            /// <summary>
            /// Parses type on each read and throws when it is not a CrnType name.
            /// </summary>
            public CrnType Type => (CrnType)Enum.Parse(typeof(CrnType), type);

            internal ValuCRN() { }
            internal ValuCRN(ValuCRN other) { type = other.type; amount = other.amount; }
            public override string ToString()
            {
                return new StringBuilder().Append(type).Append('/').Append(amount).ToString();
            }

            public string GetNameTextID() {
                return GameData.JsonObject.Currency.GetNameTextID(type);
            }
        }

        [Serializable]
        public class ValuITM
        {
            public string itemID;
            public int count;

            internal ValuITM() { }
            internal ValuITM(ValuITM other) { itemID = other.itemID; count = other.count; }
            public override string ToString()
            {
                return new StringBuilder().Append(itemID).Append('/').Append(count).ToString();
            }
        }

        [Serializable]
        public class ValuUNT
        {
            public string unitID;

            internal ValuUNT() { }
            internal ValuUNT(ValuUNT other) { unitID = other.unitID; }

            public override string ToString()
            {
                return new StringBuilder().Append(unitID).ToString();
            }
        }
        [Serializable]
        public class ValuGER
        {
            public string gearID;
            public int count;

            internal ValuGER() { }
            internal ValuGER(ValuGER other) { gearID = other.gearID; count = other.count; }
            public override string ToString()
            {
                return new StringBuilder().Append(gearID).Append('/').Append(count).ToString();
            }
        }

        [Serializable]
        public class ValuRLC
        {
            public string typeID;

            internal ValuRLC() { }
            internal ValuRLC(ValuRLC other) { typeID = other.typeID; }
            public override string ToString()
            {
                return new StringBuilder().Append(typeID).ToString();
            }
        }

        [Serializable]
        public class ValuHXP
        {
            public int xp;

            internal ValuHXP() { }
            internal ValuHXP(ValuHXP other) { xp = other.xp; }
            public override string ToString()
            {
                return new StringBuilder().Append("HXP/").Append(xp).ToString();
            }
        }

        [Serializable]
        public class ValuProp
        {
            /// <summary>
            /// Same key string that GetPropBuffSrc looks up.
            /// </summary>
            public const string KeyBuffSrc = "buffSrc";

            public string key;
            public string val;
            internal ValuProp() { }
            internal ValuProp(ValuProp other) { key = other.key; val = other.val; }
            public override string ToString()
            {
                return new StringBuilder().Append(key).Append('=').Append(val).ToString();
            }
        }
    }

    public static partial class ValuObjUtil
    {
        /// <summary>
        /// When no entry merges, the given object itself is appended, so later changes to it also
        /// change the list entry; a matched entry is changed in place.
        /// </summary>
        public static void AddValuIntoListMergingMUTABLE(this List<ValuObj> valuObjs, ValuObj valuToAdd)
        {
            foreach (var valuOther in valuObjs)
            {
                if (valuOther.IsMergableWith(valuToAdd))
                {
                    valuOther.AddInto(valuToAdd);
                    return;
                }
            }
            valuObjs.Add(valuToAdd);
        }

        /// <summary>
        /// Values are merged one by one, so two mergeable values in valusToAdd end up combined,
        /// with the second added into the first caller object.
        /// </summary>
        public static void AddValuIntoListMergingMUTABLE(this List<ValuObj> valuObjs, List<ValuObj> valusToAdd)
        {
            foreach (var valuToAdd in valusToAdd)
            {
                valuObjs.AddValuIntoListMergingMUTABLE(valuToAdd);
            }
        }

        // The same, called on the value to add: valuToAdd.AddValuIntoListMergingMUTABLE(list).
        public static void AddValuIntoListMergingMUTABLE(this ValuObj valuToAdd, List<ValuObj> valuObjs)
        {
            valuObjs.AddValuIntoListMergingMUTABLE(valuToAdd);
        }

        /// <summary>
        /// Like the MUTABLE form, but a copy is appended, so the caller's object is never stored or
        /// modified; a matched list entry is still changed in place.
        /// </summary>
        public static void AddValuIntoListMergingIMMUTABLE(this List<ValuObj> valuObjs, ValuObj valuToAdd)
        {
            foreach (var valuOther in valuObjs)
            {
                if (valuOther.IsMergableWith(valuToAdd))
                {
                    valuOther.AddInto(valuToAdd);
                    return;
                }
            }
            valuObjs.Add(valuToAdd.CreateCopy());
        }

        public static void AddValuIntoListMergingIMMUTABLE(this List<ValuObj> valuObjs, List<ValuObj> valusToAdd)
        {
            foreach (var valuToAdd in valusToAdd)
            {
                valuObjs.AddValuIntoListMergingIMMUTABLE(valuToAdd);
            }
        }
    }
}
