/*
 * Gives the coin amount for a unit rarity; the table key is the int rarity.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [Serializable]
    public class UnitDisassemCoin : Base
    {
        public int rarity;
        public int coin;

        public override object GetTableKey () { return rarity; }
    }
}
