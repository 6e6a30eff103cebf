/*
 * Holds one unit AI table row read through Unity serialization. SetupSecurity copies each
 * serialized field into its Obscured counterpart. The three enum properties then parse those
 * string copies on first read and cache the result, so SetupSecurity must run before any of them
 * is read. NULL_VAL is the "not parsed yet" mark, so a string whose parse result is NULL_VAL is
 * parsed again on every read.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class UnitAI : BaseWithStringID
    {
        [SerializeField]
        int index;

        [SerializeField]
        string searchType;

        [SerializeField]
        float searchValue;

        [SerializeField]
        public string firstTargetType;

        [SerializeField]
        string secondTargetType;



        [NonSerialized]
        public ObscuredInt index_s;

        [NonSerialized]
        public ObscuredString searchType_s;

        [NonSerialized]
        public ObscuredFloat searchValue_s;

        [NonSerialized]
        public ObscuredString firstTargetType_s;

        [NonSerialized]
        public ObscuredString secondTargetType_s;




        /// <summary>
        /// Caches for the parsed enums; they start at NULL_VAL so each getter knows it has not
        /// parsed yet.
        /// </summary>
        GameEnums.UnitAISearchType _searchType = GameEnums.UnitAISearchType.NULL_VAL;
        GameEnums.UnitAIFirstTargetType _firstTargetType = GameEnums.UnitAIFirstTargetType.NULL_VAL;
        GameEnums.UnitAISecondTargetType _secondTargetType = GameEnums.UnitAISecondTargetType.NULL_VAL;

        public GameEnums.UnitAISearchType UnitAISearchType
        {
            // Enum.Parse is case-sensitive and throws ArgumentException when searchType_s names no
            // UnitAISearchType member, so bad table text fails on the first read, not at load.
            get { if (_searchType == GameEnums.UnitAISearchType.NULL_VAL)
                    _searchType = (GameEnums.UnitAISearchType) Enum.Parse(typeof(GameEnums.UnitAISearchType), searchType_s);
              return _searchType;
            }
        }
        public GameEnums.UnitAIFirstTargetType UnitAIFirstTargetType
        {
            get
            {
                if (_firstTargetType == GameEnums.UnitAIFirstTargetType.NULL_VAL)
                    _firstTargetType = (GameEnums.UnitAIFirstTargetType) Enum.Parse(typeof(GameEnums.UnitAIFirstTargetType), firstTargetType_s);
                return _firstTargetType;
            }
        }
        public GameEnums.UnitAISecondTargetType UnitAISecondTargetType
        {
            get { if (_secondTargetType == GameEnums.UnitAISecondTargetType.NULL_VAL)
                    _secondTargetType = (GameEnums.UnitAISecondTargetType) Enum.Parse(typeof(GameEnums.UnitAISecondTargetType), secondTargetType_s);
              return _secondTargetType; }
        }





        public override void SetupSecurity()
        {
            base.SetupSecurity();

            // Each Convert call here converts a value to its own type, so the _s field receives
            // the serialized value unchanged.
            index_s = Convert.ToInt32(index);
            searchType_s = Convert.ToString(searchType);
            searchValue_s = Convert.ToSingle(searchValue);
            firstTargetType_s = Convert.ToString(firstTargetType);
            secondTargetType_s = Convert.ToString(secondTargetType);

        }
    }
}
