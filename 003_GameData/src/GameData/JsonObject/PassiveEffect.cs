/*
 * Defines the shared base for passive effects loaded from JSON data. It holds the raw serialized
 * fields, the obscured copies that SetupSecurity makes, and enum views parsed lazily from those
 * copies, so SetupSecurity has to run before any typed getter is read. It also turns an effect
 * into display strings. Each subclass reports its type and calls SetKeysAndValuesForText from
 * Customize. Those parallel key/value arrays then drive the major key and value, the per-key
 * format texts, the full description, and MergeEffects, which sums the major values of effects
 * whose text matches.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
	[System.Serializable()]
	public abstract class PassiveEffect : BaseGen<PassiveEffect>, ISecureGameData
	{
		// Load from json
        [UnityEngine.SerializeField]
        private string effectID;  //from json

        /// <summary>
        /// GetTextType reads this through BasicTextID, and its prefix decides whether the effect
        /// renders as a Name or a Desc text; unlike the other fields it gets no obscured copy.
        /// </summary>
        [UnityEngine.SerializeField]
        private string _effTextID;  //from json

        [UnityEngine.SerializeField]
        private string contentType;  //from json

        [UnityEngine.SerializeField]
        private string useType;  //from json

        [UnityEngine.SerializeField]
        private string targetType;  //from json

        [UnityEngine.SerializeField]
        private string familyType;  //from json

        [UnityEngine.SerializeField]
        private string familyTypeTeam;  //from json

        [UnityEngine.SerializeField]
        private string effApplyType;  //from json

        [UnityEngine.SerializeField]
        private int effApplyCount = 1000;  //from json

        [UnityEngine.SerializeField]
        private string rangeType;  //from json

        [UnityEngine.SerializeField]
        private float rangeValue = 1000;  //from json


        // Securities
        [System.NonSerialized]
        public ObscuredString effectID_s;  //obscured version of effectID

        /// <summary>
        /// The typed getters and the subclasses' text suffixes read this and the other _s copies,
        /// never the raw fields, so the copies hold the loaded values only after SetupSecurity.
        /// </summary>
        [System.NonSerialized]
        public ObscuredString contentType_s;  //obscured version of contentType

        [System.NonSerialized]
        public ObscuredString useType_s;  //obscured version of useType

        [System.NonSerialized]
        public ObscuredString targetType_s;  //obscured version of targetType

        [System.NonSerialized]
        public ObscuredString familyType_s;  //obscured version of familyType

        [System.NonSerialized]
        public ObscuredString familyTypeTeam_s;  //obscured version of familyTypeTeam

        [System.NonSerialized]
        public ObscuredString effApplyType_s;  //obscured version of effApplyType

        [System.NonSerialized]
        public ObscuredInt effApplyCount_s;  //obscured version of effApplyCount

        [System.NonSerialized]
        public ObscuredString rangeType_s;  //obscured version of rangeType

        [System.NonSerialized]
        public ObscuredFloat rangeValue_s;  //obscured version of rangeValue


        // Manual typed enums
        private GameEnums.PsvEffContentType _contentType = GameEnums.PsvEffContentType.NULL_VAL;  //typed version of contentType
        /// <summary>
        /// As with each typed field here, NULL_VAL means "not parsed yet"; the matching getter
        /// fills the field on first read and returns the cached value afterwards.
        /// </summary>
        private GameEnums.PsvEffUseType _useType = GameEnums.PsvEffUseType.NULL_VAL;  //typed version of useType
        private GameEnums.PsvEffTargetType _targetType = GameEnums.PsvEffTargetType.NULL_VAL;  //typed version of targetType
        private GameEnums.EffectTarget _familyTypeTeam = GameEnums.EffectTarget.NULL_VAL;  //typed version of familyTypeTeam
        private GameEnums.PsvEffApplyType _effApplyType = GameEnums.PsvEffApplyType.NULL_VAL;  //typed version of effApplyType
        private GameEnums.PsvEffRangeType _rangeType = GameEnums.PsvEffRangeType.NULL_VAL;  //typed version of rangeType

        /// <summary>
        /// Each concrete subclass returns one fixed type; PassiveEffectType and FormatTextPrefix
        /// build on it, so type ATK_CC gives the prefix "PEF_ATK_CC".
        /// </summary>
        public abstract GameEnums.PassiveEffectType GetPassiveEffectType();

        [System.Obsolete]
        protected abstract string GetTextIDSuffix();  //returns the string for this passive type

        /// <summary>
        /// Returns the raw loaded ID rather than effectID_s, so it does not depend on SetupSecurity
        /// having run.
        /// </summary>
        public string EffectID {  get { return effectID; }}

        /// <summary>
        /// Parses contentType_s on first read with a case-sensitive Enum.Parse, which throws if the
        /// string is empty or names no member; a successful parse is cached. UseType, TargetType
        /// and FamilyTypeTeam follow the same pattern, the last one parsing into EffectTarget.
        /// </summary>
        public GameEnums.PsvEffContentType ContentType {  get {
            if (_contentType == GameEnums.PsvEffContentType.NULL_VAL) {
                _contentType = (GameEnums.PsvEffContentType)System.Enum.Parse(typeof(GameEnums.PsvEffContentType), contentType_s);
            }
            return _contentType;
        }}

        public GameEnums.PsvEffUseType UseType {  get {
            if (_useType == GameEnums.PsvEffUseType.NULL_VAL) {
                _useType = (GameEnums.PsvEffUseType)System.Enum.Parse(typeof(GameEnums.PsvEffUseType), useType_s);
            }
            return _useType;
        }}

        public GameEnums.PsvEffTargetType TargetType {  get {
            if (_targetType == GameEnums.PsvEffTargetType.NULL_VAL) {
                _targetType = (GameEnums.PsvEffTargetType)System.Enum.Parse(typeof(GameEnums.PsvEffTargetType), targetType_s);
            }
            return _targetType;
        }}

        public GameEnums.EffectTarget FamilyTypeTeam {  get {
            if (_familyTypeTeam == GameEnums.EffectTarget.NULL_VAL) {
                _familyTypeTeam = (GameEnums.EffectTarget)System.Enum.Parse(typeof(GameEnums.EffectTarget), familyTypeTeam_s);
            }
            return _familyTypeTeam;
        }}

        /// <summary>
        /// An empty copy skips parsing and the getter keeps returning NULL_VAL, which callers must
        /// read as "no apply type"; RangeType below behaves the same way.
        /// </summary>
        public GameEnums.PsvEffApplyType EffApplyType {  get {
            if (_effApplyType == GameEnums.PsvEffApplyType.NULL_VAL && !string.IsNullOrEmpty(effApplyType_s)) {    //effApplyType can be empty
                _effApplyType = (GameEnums.PsvEffApplyType)System.Enum.Parse(typeof(GameEnums.PsvEffApplyType), effApplyType_s);
            }
            return _effApplyType;
        }}

        public GameEnums.PsvEffRangeType RangeType {  get {
            if (_rangeType == GameEnums.PsvEffRangeType.NULL_VAL && !string.IsNullOrEmpty(rangeType_s)) {    //rangeType can be empty
                _rangeType = (GameEnums.PsvEffRangeType)System.Enum.Parse(typeof(GameEnums.PsvEffRangeType), rangeType_s);
            }
            return _rangeType;
        }}

        public GameEnums.PassiveEffectType PassiveEffectType {  get {
            return GetPassiveEffectType();
        }}

        protected PassiveEffect() {
        }

        /// <summary>
        /// Parallel arrays in which _keysForText[k] names _valuesForText[k]. Both start empty, so
        /// an effect whose subclass never sets them has no major key and adds 0 when merged.
        /// </summary>
        private string[] _keysForText = new string[]{};

        private double[] _valuesForText = new double[]{};

        /// <summary>
        /// Stores the arrays by reference. Values are looked up by key position, so values needs at
        /// least as many entries as keys; the first pair becomes the major key and value.
        /// </summary>
        protected void SetKeysAndValuesForText(string[] keys, double[] values) {
            this._keysForText = keys;
            this._valuesForText = values;
        }




        /// <summary>
        /// Copies each loaded field except _effTextID into its obscured counterpart. Overrides call
        /// base first and then copy their own fields. It must run after loading and before the
        /// typed getters, GetTextIDSuffix or GetActiveEffectSetID are used.
        /// </summary>
        public virtual void SetupSecurity() 
        {
            effectID_s = effectID;
            contentType_s = contentType;
            useType_s = useType;
            targetType_s = targetType;
            familyType_s = familyType;
            familyTypeTeam_s = familyTypeTeam;
            effApplyType_s = effApplyType;
            effApplyCount_s = effApplyCount;
            rangeType_s = rangeType;
            rangeValue_s = rangeValue;
        }


        public static void SetupTableCache(IGameData gameData)
        {
        }

        // basic helper method
        public bool IsOFDType() {
            // True only for the three OFD subclasses listed.
            return this is PassiveEffect_OFD_REVIVE ||
                   this is PassiveEffect_OFD_HP_RECOVER ||
                   this is PassiveEffect_OFD_COOL_REDUCE;
        }

        /// <summary>A trigger effect that fires on the unit's OFD (the effects ActivatePassiveEffectsForTriggerOFD starts).</summary>
        public bool IsValidTRIGGER() {
            // The pattern match binds trg only for trigger subclasses, so other types return false
            // without isOFD_s being read.
            return this is PassiveEffect_TRIGGER trg && trg.isOFD_s;
        }

        public bool IsGlobalApplyType() {
            // The three OFD types from IsOFDType plus every trigger effect, whether or not isOFD_s
            // is set.
            return this is PassiveEffect_OFD_REVIVE ||
                   this is PassiveEffect_OFD_HP_RECOVER ||
                   this is PassiveEffect_OFD_COOL_REDUCE ||
                   this is PassiveEffect_TRIGGER;
        }

        /// <summary>
        /// The global and self checks compare UseType directly, while the region, specialty and
        /// party checks leave the grouping to PsvEffUseTypeConvert; each one reads UseType and so
        /// can throw as that getter does.
        /// </summary>
        public bool IsGlobalUseType() {
            return UseType == GameEnums.PsvEffUseType.GLOBAL;
        }

        public bool IsRegionUseType() {
            return GameEnums.PsvEffUseTypeConvert.IsRegionUseType(UseType);
        }

        public bool IsSpecialtyUseType() {
            return GameEnums.PsvEffUseTypeConvert.IsSpecialtyUseType(UseType);
        }

        public bool IsPartyUseType() {
            return GameEnums.PsvEffUseTypeConvert.IsPartyUseType(UseType);
        }

        public bool IsSelfUseType() {
            return UseType == GameEnums.PsvEffUseType.SELF;
        }

        /// <summary>
        /// Classifies by the prefix of BasicTextID. An ID starting with UPD_, GPD_, ERSD_ or ERBD_
        /// is a Name text (a head plus one formatted value); any other ID, including
        /// PE_TEXT_ID_UNDEFINED, is a Desc text formatted with all values. For example, "GPD_X"
        /// gives Name.
        /// </summary>
        public GameEnums.PsvEffTextType GetTextType() {
            var nameTypeTextPreFix = new string[] { 
                "UPD_",
                "GPD_",
                "ERSD_",
                "ERBD_",
            };
            foreach(var preFix in nameTypeTextPreFix) {
                if (this.BasicTextID.StartsWith(preFix)) {
                    return GameEnums.PsvEffTextType.Name;
                }
            }
    
            return GameEnums.PsvEffTextType.Desc;
        }

        public string GetEffectMajorKey() {
            // Only Name texts have a major key; Desc texts and effects with no keys return null,
            // which BuildFormatTextID turns into an ID ending in a bare underscore.
            if (this.GetTextType() !=  GameEnums.PsvEffTextType.Desc && this._keysForText != null && this._keysForText.Length >= 1) {
                return this._keysForText[0];
            }
            return null;
        }

        public double GetEffectMajorValue() {
            // Same rule as the major key: the first value for Name texts, otherwise 0, so Desc
            // effects add nothing in MergeEffects.
            if (this.GetTextType() !=  GameEnums.PsvEffTextType.Desc && this._valuesForText != null && this._valuesForText.Length >= 1) {
                return this._valuesForText[0];
            }
            return 0;
        }

        /// <summary>
        /// Both accessors hand out the stored arrays themselves. GetEffectValues is virtual:
        /// SetAETextByPassiveEffect reads values through it, while GetEffectTextFull reads
        /// _valuesForText directly.
        /// </summary>
        public string [] GetEffectKeys() {
            return this._keysForText;
        }

        public virtual double [] GetEffectValues() {
            return this._valuesForText;
        }

        /// <summary>
        /// Falls back to the fixed ID PE_TEXT_ID_UNDEFINED when no text ID was loaded, so
        /// GetTextType treats such effects as Desc.
        /// </summary>
        public string BasicTextID {  get {
            if (string.IsNullOrEmpty(this._effTextID)) {
                return "PE_TEXT_ID_UNDEFINED";
            }
            return this._effTextID;
        }}

        /// <summary>
        /// Built from the enum name, so type ATK_ADD_AD yields "PEF_ATK_ADD_AD".
        /// </summary>
        protected string FormatTextPrefix {  get {
            return string.Format("PEF_{0}", this.PassiveEffectType);
        }}

        /// <summary>
        /// Joins the prefix and the upper-cased key with an underscore, so ("PEF_ATK_CC",
        /// "duration") gives "PEF_ATK_CC_DURATION". A null or empty key is left as it is, giving
        /// "PEF_ATK_CC_".
        /// </summary>
        protected static string BuildFormatTextID(string prefix, string keyName) {
            if (!string.IsNullOrEmpty(keyName)) {
                keyName = keyName.ToUpper();
            }
            return prefix + "_" + keyName;
        }

        // allow subclass to override this
        protected virtual string GetFormatTextIDForKey(string key) {
            return PassiveEffect.BuildFormatTextID(this.FormatTextPrefix, key);
        }

        /// <summary>
        /// The resolved text is later used by GetValueSignFormatted as the string.Format pattern
        /// for one value.
        /// </summary>
        public virtual string GetFormatTextForKey(string key) {
            return this.GameData.GetTextResolve(this.GetFormatTextIDForKey(key));
        }

        protected string GetFormatTextIDForMajorKey() {
            return this.GetFormatTextIDForKey(this.GetEffectMajorKey());
        }

        public string GetFormatTextForMajorKey() {
            return this.GameData.GetTextResolve(this.GetFormatTextIDForKey(this.GetEffectMajorKey()));
        }

        /// <summary>
        /// A Name text resolves BasicTextID itself as its head, while a Desc text has no head and
        /// returns a NO_HEAD placeholder naming the type; any other text type throws.
        /// </summary>
        public string GetEffectTextHead() {
            var a = this.GetTextType();
            switch (a) {
                case GameEnums.PsvEffTextType.Name: {
                    return this.GameData.GetTextResolve(this.BasicTextID);
                }
                case GameEnums.PsvEffTextType.Desc: {
                    return string.Format("NO_HEAD:{0}", this.GetPassiveEffectType());
                }
                default: {
                    throw new System.NotImplementedException(string.Format("GetEffectTextHead for {0} not implemented.", a));
                }
            }
        }


        /// <summary>
        /// Formats the absolute value, so any sign must come from the pattern: "+{0}%" with -5
        /// gives "+5%". A pattern without {0} comes back unchanged. A malformed pattern's
        /// FormatException is swallowed, and the signed value is shown between asterisks with up to
        /// three decimals, so -1.23456 gives "*-1.235*". Other exceptions are not caught.
        /// </summary>
        public static string GetValueSignFormatted(string format, double value) {
            try {
                return string.Format(format, System.Math.Abs(value));
            }  catch (System.FormatException) {
            }
            return string.Format("*{0:0.###}*", value);
        }

        /// <summary>
        /// For Name texts, formats the major value with the major key's format text; Desc texts get
        /// a NO_VALUE placeholder instead.
        /// </summary>
        public string GetEffectTextValue() {
            var a = this.GetTextType();
            switch (a) {
                case GameEnums.PsvEffTextType.Name: {
                    var b = this.GetEffectMajorValue();
                    return GetValueSignFormatted(GetFormatTextForMajorKey(), b);
                }
                case GameEnums.PsvEffTextType.Desc: {
                    return string.Format("NO_VALUE:{0}", this.GetPassiveEffectType());
                }
                default: {
                    throw new System.NotImplementedException(string.Format("GetEffectTextHead for {0} not implemented.", a));
                }
            }
        }

        // ... with one customised value
        public string GetEffectTextWithoutValue(double value) {
            // Like GetEffectTextValue, but formats the caller's value in place of the stored major
            // value, for example a total returned by MergeEffects.
            var a = this.GetTextType();
            switch (a) {
                case GameEnums.PsvEffTextType.Name: {
                    return GetValueSignFormatted(GetFormatTextForMajorKey(), value);
                }
                case GameEnums.PsvEffTextType.Desc: {
                    return string.Format("NO_VALUE:{0}", this.GetPassiveEffectType());
                }
                default: {
                    throw new System.NotImplementedException(string.Format("GetEffectTextHead for {0} not implemented.", a));
                }
            }
        }


        /// <summary>
        /// A non-empty override ID forces the Desc path even for Name effects, so a Name effect can
        /// be rendered with another description template and all of its key values.
        /// </summary>
        public string GetEffectTextFull(string descTextIDToOverride = null) {
            var a = this.GetTextType();
            if (a ==  GameEnums.PsvEffTextType.Name && !string.IsNullOrEmpty(descTextIDToOverride)) {
                a = GameEnums.PsvEffTextType.Desc;
            }
            
            switch (a) {
                case GameEnums.PsvEffTextType.Name: {
                    // The join pattern is itself a text resource. When resolving returns the ID
                    // unchanged, "{0} {1}" is used instead, giving "<head> <value>".
                    var b = this.GameData.GetTextResolve("PE_WORD_TYPE_CONCAT");
                    var c = b ==  "PE_WORD_TYPE_CONCAT"? "{0} {1}" : b;
                    string d = this.GetEffectTextHead();
                    string e = this.GetEffectTextValue();
                    return string.Format(c, d,  e);
                }
                case GameEnums.PsvEffTextType.Desc: {
                    // Uses the override ID if given, else BasicTextID; a null resolution returns
                    // the bare ID.
                    var e = string.IsNullOrEmpty(descTextIDToOverride)?  this.BasicTextID : descTextIDToOverride;
                    
                    if (this.GameData.GetTextResolve(e) ==  null) {
                        return e;
                    }
    
                    var g = this.GameData.GetTextResolve(e);  
                    object[] i;
                    // Effects tied to an active-effect set fill the shared static buffer from slot
                    // 0, first with their own values and then with their active effects' values.
                    // All 1024 slots are passed to string.Format as floats, so slots this call did
                    // not write keep their earlier contents.
                    if (this.IsActiveEffectTypeText()) {
                        int a2 = 0;
                        this.SetAETextByPassiveEffect(ref a2, ref s_buffForFormatValues);
                        i = s_buffForFormatValues.Cast<object>().ToArray();
                    } else {
                        // Otherwise placeholder {k} receives the k-th value, pre-formatted with
                        // its key's format text; keys [chance, value] fill {0} and {1}.
                        int j = this._keysForText.Length;
                        i = new object[j];
                        for (int k = 0; k < j; k++) {
                            string h = PassiveEffect.GetValueSignFormatted(this.GetFormatTextForKey(this._keysForText[k]), this._valuesForText[k]);
                            i[k] = h;
                        }
                    }
                    string l = g;
                    // A template that does not fit its arguments, such as {3} with only two
                    // values, throws FormatException, and the unformatted template is returned.
                    try {
                        l = string.Format(g,  i);
                    } catch (System.FormatException ) {
                    }
                    return l;
                }
                default: {
                    throw new System.NotImplementedException(string.Format("GetEffectTextFull for {0} not implemented.", a));
                }
            }
        }


        /// <summary>
        /// Two effects merge only when both are Name texts with the same BasicTextID and the same
        /// major format ID, meaning the same head and the same value pattern, so one summed value
        /// can stand for both.
        /// </summary>
        public bool IsTextMergableWith(PassiveEffect other) {
            if (this.GetTextType() !=  GameEnums.PsvEffTextType.Name) {
                return false;
            }
            if (other.GetTextType() !=  GameEnums.PsvEffTextType.Name) {
                return false;
            }
            
            var thisFormatText = this.GetFormatTextIDForMajorKey();
            var otherFormatText = other.GetFormatTextIDForMajorKey();
            return this.BasicTextID == other.BasicTextID && thisFormatText ==  otherFormatText;
            
        }


        /// <summary>
        /// Groups effects in first-seen order. Each effect is compared with the kept
        /// representatives: on the first match its major value is added to that group's total,
        /// otherwise it starts a new group. For example, A(10), B(5), A2(15), with A2 mergeable
        /// into A, yields [(A,25), (B,5)].
        /// </summary>
        public static List<System.Tuple<PassiveEffect, double>> MergeEffects(IEnumerable<PassiveEffect> effects) {
            var passives = new List<PassiveEffect>();
            var values = new List<double>();
            
            foreach (var passive in effects) {
                var found = false;
                for (var i = 0; i < passives.Count; i++) {
                    // Mergeability is asked of the kept representative. A Desc effect never
                    // matches, so each one becomes its own group with value 0.
                    if (passives[i].IsTextMergableWith(passive)) {
                        values[i] += passive.GetEffectMajorValue();
                        found = true;

                        break;
                    }
                }

                if (!found) {
                    passives.Add(passive);
                    values.Add(passive.GetEffectMajorValue());
                }
            }

            var tuples = new List<System.Tuple<PassiveEffect, double>>();
            for (var i = 0; i < passives.Count; i++) {
                tuples.Add(new System.Tuple<PassiveEffect, double>(passives[i], values[i]));
            }

            return tuples;

        }

        /// <summary>
        /// Subclasses tied to an active-effect set return its ID; a non-empty ID switches
        /// GetEffectTextFull to the SetAETextByPassiveEffect argument path.
        /// </summary>
        protected virtual string GetActiveEffectSetID() {
            return null;
        }

        private bool IsActiveEffectTypeText() {
            return !string.IsNullOrEmpty(this.GetActiveEffectSetID());
        }

        // Extract values from Buff to pass in as text value to Upgrade/Binding/PassiveSkill description
        public void SetAETextByPassiveEffect(ref int idx, ref float[] valueArr) {
            bool showLog = this.GameData.IsShowActiveSkillDescLog();
            // Extract from each individual passive effect
            for (int i = 0; i < this.GetEffectKeys().Length; i++) {
                string key = this.GetEffectKeys()[i];
                double value = this.GetEffectValues()[i];
                // Narrowed from double to float to match the buffer's element type.
                valueArr[idx++] = (float)value;
                if (showLog) {
                    // Logs the slot number just written, because idx has already been advanced.
                    UnityEngine.Debug.Log($"{{{idx - 1}}}: {key}={value}");
                }
            }

            // Extract ae from setname. passive effect must under setname/buffset/active effect structure
            string activeEffectSetID = this.GetActiveEffectSetID();
            if (!string.IsNullOrEmpty(activeEffectSetID)) {
                foreach(var ae in this.GameData.GetList<UnitActiveSkillEffect>(activeEffectSetID)) {
                    ae.SetAETextByActiveEffect(ref idx, ref valueArr);
                }
            }
        }

        // wrapping float save buffer to avoid array creation
        private static float[] s_buffForFormatValues = new float[1024];
    }
}
