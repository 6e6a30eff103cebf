/*
 * Holds the battle-name string constants and a list of all of them, built once when the class is
 * first used.
 */
using System.Collections.Generic;

namespace GameConsts
{
    public static class BattleNameConst
    {
        public const string IdleBattleName = "IdleBattle";
        public const string MainBattleName = "MainBattle";
        public const string ArenaBattleName = "ArenaBattle";
        public const string RoomBattleName = "RoomBattle";
        public const string EclipseBattleName = "EclipseBattle";
        public const string AssaultBattleName = "AssaultBattle";
        public const string ClashBattleName = "ClashBattle";
        public const string AbyssBattleName = "AbyssBattle";
        public const string IncidentGoldBattleName = "IncidentGoldBattle";
        public const string IncidentCrystalBattleName = "IncidentCrystalBattle";
        public const string IncidentEssenceBattleName = "IncidentEssenceBattle";
        public const string NightmareBattleName = "NightmareBattle";
        public const string TestBattleName = "TestBattle";
        public const string PVPTestBattleName = "PVPTestBattle";
        /// <summary>
        /// This is a public mutable List, so additions or removals by any caller are seen by every
        /// other reader.
        /// </summary>
        public static List<string> BattleNames;
        
        /// <summary>
        /// Runs once before the first access to BattleNames and adds the fourteen names in the
        /// order written, which fixes each name's index in the list.
        /// </summary>
        static BattleNameConst()
        {
            var nameList = new List<string>();
            nameList.Add(IdleBattleName);
            nameList.Add(MainBattleName);
            nameList.Add(ArenaBattleName);
            nameList.Add(RoomBattleName);
            nameList.Add(EclipseBattleName);
            nameList.Add(AssaultBattleName);
            nameList.Add(ClashBattleName);
            nameList.Add(AbyssBattleName);
            nameList.Add(IncidentGoldBattleName);
            nameList.Add(IncidentCrystalBattleName);
            nameList.Add(IncidentEssenceBattleName);
            nameList.Add(NightmareBattleName);
            nameList.Add(TestBattleName);
            nameList.Add(PVPTestBattleName);
            BattleNames = nameList;
        }
    }
}
