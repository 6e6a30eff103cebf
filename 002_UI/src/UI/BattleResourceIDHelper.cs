using FF;
using FF.Res;
using System.Collections.Generic;
using System.Linq;

namespace UI
{
    /// <summary>
    /// Tells which unit and background resources a battle needs, so BattleResourceManager can
    /// prepare them before the battle starts. Create picks the helper for a battle name and reads
    /// the room and spawn from that battle's start response, the way BattleStart does.
    /// </summary>
    public abstract class BattleResourceIDHelper
    {
        public abstract IEnumerable<string> GetUnitIDs();
        public abstract IEnumerable<string> GetBGIDs();

        public static BattleResourceIDHelper Create(string battleName, FuncResBase res = null)
        {
            switch (battleName)
            {
                case "MainBattle":
                {
                    var resMain = (FieldStartBattle) res;
                    return new MainBattleResourceIDHelper(resMain.btlSpawn, resMain.roomID, GameEnums.PartyType.Idle);
                }
                case "AbyssBattle":
                {
                    var resAbyss = (InfiDgnStartBattle) res;
                    return new RoomTypeBattleResourceIDHelper(resAbyss.btlSpawn, resAbyss.roomID, GameEnums.PartyType.ABYSS);
                }
                case "IncidentGoldBattle":
                case "IncidentCrystalBattle":
                case "IncidentEssenceBattle":
                {
                    var resIncident = (TDIncidentStartBattle) res;
                    var partyType = battleName == "IncidentGoldBattle" ? GameEnums.PartyType.DungeonGold
                        : battleName == "IncidentCrystalBattle" ? GameEnums.PartyType.DungeonCrystal
                        : GameEnums.PartyType.DungeonEssence;
                    return new RoomTypeBattleResourceIDHelper(resIncident.btlSpawn, resIncident.roomID, partyType);
                }
                case "ClashBattle":
                {
                    var resClash = (TDACStartClash) res;
                    var gdRac = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(resClash.racID);
                    return new ClashBattleResourceIDHelper(resClash.btlSpawn, gdRac.ClashRoom.id, GameEnums.PartyType.TDAssaultClash);
                }
                case "AssaultBattle":
                {
                    var resAssault = (TDACStartAssault) res;
                    var gdRac = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(resAssault.racID);
                    return new AssaultBattleResourceIDHelper(resAssault.btlSpawn, gdRac.AssaultRoom.id, GameEnums.PartyType.TDAssaultClash);
                }
                case "EclipseBattle":
                {
                    var resEclipse = (TDEclipseStart) res;
                    var gdRoomEclipse = Contexts.GameData.Get<GameData.JsonObject.RoomEclipse>(resEclipse.eclipseGrade);
                    return new EclipseBattleResourceIDHelper(resEclipse.btlSpawn, gdRoomEclipse.Room.id_s, GameEnums.PartyType.Eclipse);
                }
                case "NightmareBattle":
                {
                    // Same stage-to-room arithmetic as BattleManagerContext.BattleStart.
                    var resNightmareStart = (TDNightmareStart) res;
                    var roomCountPerGroup = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
                    var resNightmare = Contexts.World.worldNightmareNightmare.Value;
                    var stage = resNightmareStart.stage;
                    var gdNightmareGroup = Contexts.GameData.Get<GameData.JsonObject.NightmareSet>(resNightmare.setID)
                        .Groups[(stage - 1) / roomCountPerGroup];
                    var gdNightmareRoom = gdNightmareGroup.Rooms[(stage - 1) % roomCountPerGroup];
                    return new NightmareBattleResourceIDHelper(resNightmareStart.btlSpawn, gdNightmareRoom.id, GameEnums.PartyType.Nightmare);
                }
                case "ArenaBattle":
                    return new ArenaBattleResourceIDHelper();
                case "TestBattle":
                    return new TestBattleResourceIDHelper();
                default:
                    // "IdleBattle" and any other name: the idle party on the current zone.
                    return new IdleBattleResourceIDHelper();
            }
        }

        /// <summary>
        /// The idle battle: the idle party's units and the backgrounds of the current zone's
        /// first wave, as the idle battle's ready state loads them.
        /// </summary>
        private class IdleBattleResourceIDHelper : BattleResourceIDHelper
        {
            public override IEnumerable<string> GetUnitIDs()
            {
                return RoomTypeBattleResourceIDHelper.GetPartyUnitIDs("Idle");
            }

            public override IEnumerable<string> GetBGIDs()
            {
                int curZone = Contexts.World.worldMainDungeonZone.Zone;
                return Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(curZone, 1).arrBackgrounds;
            }
        }
    }
}
