/*
 * Defines relic, relic set and related price and cost rows. A Relic copies its serialized fields
 * into obscured values in SetupSecurity, and Region, Part and Wiseman read only those copies, so
 * SetupSecurity must have run first. The name and icon keys and GradeName read the plain fields.
 * Customize on Relic and RelicSet turns the listed effect IDs into PassiveEffect objects through
 * gameData.GetPE. RelicLvUpCost and RelicSellPrice are keyed by level and grade, and
 * RelicTableFileSO is the table asset type handed to the loader.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;
using FF.Types.Valu;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utils = FENVOLIA.Helper.Utils;

namespace GameData.JsonObject
{
    [Serializable]
    public class Relic : BaseGenWithStringID<Relic>
    {
        [SerializeField] string region;
        [SerializeField] string nameID;
        [SerializeField] int grade;
        [SerializeField] string part;
        [SerializeField] string setID;
        [SerializeField] List<string> relicEffIDs;
        [NonSerialized] protected List<PassiveEffect> _effects;
        public string iconPrefabPath = "ArtifactIcons/RELIC_1001";
        [SerializeField] string wisemanIcon;

        GameEnums.Region _region = GameEnums.Region.NULL_VAL;

        // # securityable
        [NonSerialized] public ObscuredString region_s;
        [NonSerialized] public ObscuredString nameID_s;
        [NonSerialized] public ObscuredInt grade_s;
        [NonSerialized] public ObscuredString part_s;
        [NonSerialized] public ObscuredString setID_s;
        [NonSerialized] public ObscuredString wiseman_s;
        public List<ObscuredString> relicEffIDs_s;

        // Get
        public GameEnums.Region Region
        {
            get
            {
                // Until SetupSecurity fills region_s this check fails and NULL_VAL is returned
                // without being cached, so a later read can still parse.
                if (_region == GameEnums.Region.NULL_VAL && !string.IsNullOrEmpty(region_s))
                    _region = (GameEnums.Region) Enum.Parse(typeof(GameEnums.Region), region_s);

                return _region;
            }
        }

        public GameEnums.GradeName GradeName => GameEnums.GradeConvert.RelicGradeToName(grade);
        /// <summary>
        /// Parsed on every read with no cache. Unlike Region, an unknown part name throws from
        /// Enum.Parse.
        /// </summary>
        public GameEnums.RelicPart Part => (GameEnums.RelicPart) Enum.Parse(typeof(GameEnums.RelicPart), part_s);

        public List<PassiveEffect> Effects => _effects;
        /// <summary>
        /// wiseman_s holds the wisemanIcon string, the same value that WisemanIconID prefixes with
        /// Wiseman_.
        /// </summary>
        public GameEnums.Wiseman Wiseman => (GameEnums.Wiseman) Enum.Parse(typeof(GameEnums.Wiseman), wiseman_s);

        // Get/단축형
        public string NameTextID => $"RELIC_{nameID}_{part}";
        public string RelicIconName => $"SCORE_{part}"; 
        public string RelicIconImagePath => RelicIconName ?? ""; 
        public string SetIconName => $"RLS_{nameID}";
        public string BackstoryTextID => $"RELIC_BACKSTORY_{nameID}_{part}";
        public string WisemanIconID => $"Wiseman_{wisemanIcon}";

        public override void SetupSecurity()
        {
            base.SetupSecurity();

            region_s = region;
            nameID_s = nameID;
            grade_s = grade;
            part_s = part;
            setID_s = setID;
            wiseman_s = wisemanIcon;
            // Needs relicEffIDs to be non-null, because Select on a null list throws.
            relicEffIDs_s = relicEffIDs.Select(effID => (ObscuredString)effID).ToList();
        }

        public override bool StaticLoadFromTableSO(ITableSOLoader loader, GameDataSO gamedata)
        {
            // The || short-circuits, so the loader's Relic table step runs only when the base call
            // returns false.
            return base.StaticLoadFromTableSO(loader, gamedata)
                   || loader.LoadOrCreateTableSO<Relic, RelicTableFileSO>(gamedata);
        }

        // Feature *객체* Method
        public string GetSetRelicSfxID()
        {
            // Drops the first four characters of id. An id of ABCD1001 gives UI/Concert/SO/1001,
            // and an id shorter than four characters throws.
            return "UI/Concert/SO/" + id.Substring(4);
        }

        // Customize
        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _effects = new List<PassiveEffect>();
            // Reads the plain relicEffIDs list, not relicEffIDs_s, so this does not depend on
            // SetupSecurity. Effects keep the list's order and its duplicates.
            foreach (var effID in relicEffIDs)
                Effects.Add(gameData.GetPE(effID));
        }
    }

    [Serializable]
    public class RelicLvUpCost : Base
    {
        public int level;
        public ValuObj costValu;

        /// <summary>
        /// Rows are keyed by level number rather than by a string id.
        /// </summary>
        public override object GetTableKey()
        {
            return level;
        }
    }

    [Serializable]
    public class RelicSellPrice : Base
    {
        public int grade;
        public long priceAmt;

        /// <summary>
        /// Keyed by grade, so sell prices are looked up per grade value.
        /// </summary>
        public override object GetTableKey()
        {
            return grade;
        }
    }

    [Serializable]
    public class RelicSet : BaseWithStringID
    {
        public string region;

        public string nameID;
        public int grade;
        public List<string> effectIDs;
        [NonSerialized] protected List<PassiveEffect> _effects;
        public string prefabPath;
        /// <summary>
        /// A public list that Customize leaves untouched.
        /// </summary>
        public List<Relic> RelicsInSet;
        GameEnums.Region _region = GameEnums.Region.NULL_VAL;

        public GameEnums.Region Region
        {
            get
            {
                if (_region == GameEnums.Region.NULL_VAL && !string.IsNullOrEmpty(region))
                    _region = (GameEnums.Region)Enum.Parse(typeof(GameEnums.Region), region);

                return _region;
            }
        }

        public GameEnums.GradeName GradeName => GameEnums.GradeConvert.RelicGradeToName(grade);

        public List<PassiveEffect> Effects => _effects;
        public string NameTextID => $"RLS_{nameID}";

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _effects = new List<PassiveEffect>();
            foreach (string effID in effectIDs)
                Effects.Add(gameData.GetPE(effID));
        }
    }

    /// <summary>
    /// Concrete table asset type passed to LoadOrCreateTableSO in Relic.StaticLoadFromTableSO.
    /// </summary>
    public class RelicTableFileSO : TableFileSO<Relic> { }

    [Serializable]
    public class Resource : Base
    {
        public string ItemName;
        public string Des;
        public int ResGroup;
        public string Name;
        public string GoSystem;
    }
}
