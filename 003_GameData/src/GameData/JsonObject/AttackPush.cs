/*
 * Push detail of an attack with chance, distance and push type. SetupSecurity mirrors them into
 * Obscured fields, and PushType parses the type name from its mirror once.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class AttackPush : AttackActionDetailBase
    {
        public GameEnums.UnitPushType PushType
        {
            get
            {
                // Enum.Parse throws on null or unknown names and leaves the cache at NULL_VAL, so
                // PushType can only be read after SetupSecurity and with a valid type name.
                if ( _pushType == GameEnums.UnitPushType.NULL_VAL )
                {
                    _pushType = (GameEnums.UnitPushType) Enum.Parse(
                        typeof(GameEnums.UnitPushType), pushType_s);
                }
                return _pushType;
            }
        }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            chance_s = chance;
            distance_s = distance;
            pushType_s = pushType;
        }

        [SerializeField] private float chance;
        [SerializeField] private float distance;
        [SerializeField] private string pushType;

        [NonSerialized] public ObscuredFloat chance_s;
        [NonSerialized] public ObscuredFloat distance_s;
        [NonSerialized] public ObscuredString pushType_s;
        
        private GameEnums.UnitPushType _pushType = GameEnums.UnitPushType.NULL_VAL;
    }
}
