/*
 * Attack action row describing type, splash area, penetration and links to area effect, CC, push
 * and protector rows by ID. SetupSecurity copies each serialized field into an anti-cheat Obscured
 * counterpart. The Type and SplashRangeType getters parse enums from those copies on first use and
 * cache them. SetupSecurity therefore has to run after loading and before any _s field or either
 * getter is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class AttackAction : BaseWithStringID
    {
        public GameEnums.AttackActionType Type
        {
            get
            {
                // The cache uses NULL_VAL as its empty marker, so if the parse itself yields
                // NULL_VAL, the parse repeats on each call.
                if ( _type == GameEnums.AttackActionType.NULL_VAL )
                {
                    // Enum.Parse is case-sensitive here and throws on a null or unknown name, so
                    // bad table data fails at first access, not at load.
                    _type = ( GameEnums.AttackActionType )Enum.Parse( typeof( GameEnums.AttackActionType ), type_s );
                }
                return _type;
            }
        }

        public GameEnums.EffectRangeType SplashRangeType
        {
            get
            {
                if ( _splashRangeType == GameEnums.EffectRangeType.NULL_VAL )
                {
                    _splashRangeType = ( GameEnums.EffectRangeType )Enum.Parse(typeof(GameEnums.EffectRangeType), splashRangeType_s );
                }
                return _splashRangeType;
            }
        }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            type_s = type;
            splashRadius_s = splashRadius;
            splashYRadius_s = splashYRadius;
            splashRangeType_s = splashRangeType;
            peneSpeed_s = peneSpeed;
            peneDist_s = peneDist;
            // aeIDs and ccIDs must not be null, since Select runs on them directly. An empty list
            // gives an empty list, and each call builds new lists.
            aeIDs_s = aeIDs.Select( aeID => ( ObscuredString )aeID ).ToList();
            ccIDs_s = ccIDs.Select( ccID => ( ObscuredString )ccID ).ToList();
            pushID_s = pushID;
            protectorID_s = protectorID;
            randomSelect_s = randomSelect;
        }

        [SerializeField] private string type;
        [SerializeField] private float splashRadius;
        [SerializeField] private float splashYRadius; // 0 이상 설정 X 일 경우 0
        [SerializeField] private string splashRangeType;
        [SerializeField] private float peneSpeed;
        [SerializeField] private float peneDist;
        [SerializeField] private List<string> aeIDs;
        [SerializeField] private List<string> ccIDs;
        [SerializeField] private string pushID;
        [SerializeField] private string protectorID; // 방패 id
        [SerializeField] private int randomSelect;
        
        [NonSerialized] public ObscuredString type_s;
        [NonSerialized] public ObscuredFloat splashRadius_s;
        [NonSerialized] public ObscuredFloat splashYRadius_s;
        [NonSerialized] public ObscuredString splashRangeType_s;
        [NonSerialized] public ObscuredFloat peneSpeed_s;
        [NonSerialized] public ObscuredFloat peneDist_s;
        public List<ObscuredString> aeIDs_s; // string[]이 자동 변환 지원이 되지 않아 List 부터 변환
        public List<ObscuredString> ccIDs_s; // string[]이 자동 변환 지원이 되지 않아 List 부터 변환
        [NonSerialized] public ObscuredString pushID_s;
        [NonSerialized] public ObscuredString protectorID_s;
        [NonSerialized] public ObscuredInt randomSelect_s;
        
        private GameEnums.AttackActionType _type = GameEnums.AttackActionType.NULL_VAL;
        private GameEnums.EffectRangeType _splashRangeType = GameEnums.EffectRangeType.NULL_VAL;
    }
}
