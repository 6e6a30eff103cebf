/*
 * Conversion row for a faction and unit rarity with a material value. Customize parses
 * targetFaction once, and when Enum.TryParse fails, _faction holds the enum's default zero value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Types.Valu;
using System;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class UnitConvert : BaseWithStringID
    {
        [SerializeField]
        private string targetFaction;

        [SerializeField]
        private int unitRarity;

        [SerializeField]
        private ValuObj matValu;


        private GameEnums.Faction _faction;
        public GameEnums.Faction Faction => _faction;
        public int UnitRarity => unitRarity;
        public ValuObj MatValu => matValu;


        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);
            Enum.TryParse(targetFaction, out _faction);
        }
    }
}
