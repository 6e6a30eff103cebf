/*
 * Picks the background for each battle wave and spawns it. A protected base reactive system
 * resolves the battle context once from the manager context's battle name and supplies
 * CreateBackground. Each sealed subclass collects battle-manager entities whose BtlMgrWave
 * component is set, and most keep them only when the battle context's name matches their own mode.
 * Each derives a background id from game data in its own way, writes it to the manager entity with
 * ReplaceBtlMgrBackgroundID, then asks the meta entity service to create that background in the
 * battle context.
 */
using Entitas;
using System.Collections.Generic;
using GameData.JsonObject;

/// <summary>
/// Does nothing on its own: it has no trigger, a filter that rejects everything and an empty
/// Execute. The protected constructor means only the mode subclasses below are built, and each of
/// them overrides all three.
/// </summary>
public class BattleBackgroundSettingSystem : ReactiveSystem<BattleManagerEntity> {

	/// <summary>
	/// Battle context for the battle this manager runs, looked up once at construction. Subclass
	/// filters compare its battleName, and CreateBackground spawns into it.
	/// </summary>
	protected readonly BattleContext _battleContext;
	/// <summary>
	/// Kept so subclasses can read unique manager components such as btlMgrRoomInfo when Execute
	/// runs.
	/// </summary>
	protected readonly BattleManagerContext _battleManagerContext;

	protected BattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
		_battleManagerContext = battleManagerContext;
		// battleName must already be set on the manager context when the system is constructed,
		// because the lookup happens only here.
		_battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
	}

	/// <summary>
	/// Returning null gives no collector; every subclass replaces this with a BtlMgrWave collector.
	/// </summary>
	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return null;
	}

	protected override bool Filter(BattleManagerEntity entity) {
		return false;
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
	}

	/// <summary>
	/// Shared last step of every subclass Execute: the id is handed to the meta entity service
	/// together with this system's battle context.
	/// </summary>
	protected void CreateBackground(string bg) {
		Contexts.Meta.EntityService.CreateBackground(_battleContext, bg);
	}

}

public sealed class MainBattleBackgroundSettingSystem : BattleBackgroundSettingSystem {

	public MainBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	/// <summary>
	/// Collects entities when BtlMgrWave is added. In Entitas a replacement also raises the add
	/// event, so each new wave triggers again.
	/// </summary>
	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity) {
		// The wave check drops entities whose wave was removed after collection. The name check
		// keeps this system idle in other battle modes.
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "MainBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
		// Entitas's SingleEntity expects exactly one collected entity and throws otherwise, so
		// only one manager entity may carry a wave.
		var btlMgrEntity = entities.SingleEntity();
		var waveComponent = btlMgrEntity.btlMgrWave;
		// Wave info is keyed by both the zone and the wave taken from the component.
		var bgStageInfo = Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(waveComponent.Zone, waveComponent.Wave);
		// Backgrounds cycle through the list by wave: with three entries, wave 7 gives index 7 % 3
		// = 1 and wave 9 gives index 0. An empty list makes the modulo divide by zero and throw.
		string bg = bgStageInfo.arrBackgrounds[waveComponent.Wave % bgStageInfo.arrBackgrounds.Count];
		// Replace works whether or not an earlier wave already stored an id, so the manager entity
		// always holds the latest background.
		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}

}

public sealed class IdleBattleBackgroundSettingSystem : BattleBackgroundSettingSystem {

	public IdleBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity) {
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "IdleBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
		var btlMgrEntity = entities.SingleEntity();
		var waveComponent = btlMgrEntity.btlMgrWave;
		var bgStageInfo = Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(waveComponent.Zone, waveComponent.Wave);
		// Same cycling rule as the main battle: the index is the wave modulo the number of
		// backgrounds for that zone and wave.
		string bg = bgStageInfo.arrBackgrounds[waveComponent.Wave % bgStageInfo.arrBackgrounds.Count];
		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}

}

public sealed class ArenaBattleBackgroundSettingSystem : BattleBackgroundSettingSystem {

	public ArenaBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity) {
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "ArenaBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
		var btlMgrEntity = entities.SingleEntity();
		// Arena ignores zone, wave and room data and uses this one fixed id for every wave.
		var bg = "BG_008";
		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}

}

public sealed class RoomBattleBackgroundSettingSystem : BattleBackgroundSettingSystem {

	public RoomBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity) {
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "RoomBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
		var btlMgrEntity = entities.SingleEntity();
		var wave = btlMgrEntity.btlMgrWave.Wave;
		// Room id, grade and level come from the unique btlMgrRoomInfo component, which must
		// already be set on the manager context before a wave arrives.
		var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
		var roomGrade = _battleManagerContext.btlMgrRoomInfo.RoomGrade;
		var roomLevel = _battleManagerContext.btlMgrRoomInfo.RoomLevel;
		var waveDetails = Contexts.GameData.GetRoomWaveInfo(roomID, roomGrade, roomLevel, wave);
		// The id is taken directly from the wave details' bgs value; no cycling is applied.
		var bg = waveDetails.bgs;
		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}

}

public sealed class EclipseBattleBackgroundSettingSystem : BattleBackgroundSettingSystem
{

    public EclipseBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrWave && _battleContext.battleName.Value == "EclipseBattle";
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var btlMgrEntity = entities.SingleEntity();
        var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
        // The room is fetched by id from game data; its scaled spawn table holds per-wave data,
        // including the background.
        var room = Contexts.GameData.Get<Room>(roomID);
        string bg;
        {
            var wave = btlMgrEntity.btlMgrWave.Wave;
            // The selection value is fixed at 1, so a given room and wave always yield the same
            // background.
            int rollIndex = 1;
            bg = room.ScaledSpawnTable.GetSelectForValue(rollIndex).GetWave(wave).BG;
        }

        btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
        CreateBackground(bg);
    }

}

public sealed class ClashBattleBackgroundSettingSystem : BattleBackgroundSettingSystem
{

	public ClashBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
	{
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity)
	{
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "ClashBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities)
	{
		var btlMgrEntity = entities.SingleEntity();
		var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
		var room = Contexts.GameData.Get<Room>(roomID);
		string bg;
		{
			var wave = btlMgrEntity.btlMgrWave.Wave;
			int rollIndex = 1;
			// Same lookup as the eclipse battle: selection value 1, then the BG of the requested
			// wave.
			bg = room.ScaledSpawnTable.GetSelectForValue(rollIndex).GetWave(wave).BG;
		}

		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}
}

public sealed class AssaultBattleBackgroundSettingSystem : BattleBackgroundSettingSystem
{

	public AssaultBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
	{
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity)
	{
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "AssaultBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities)
	{
		var btlMgrEntity = entities.SingleEntity();
		var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
		var room = Contexts.GameData.Get<Room>(roomID);
		string bg;
		{
			var wave = btlMgrEntity.btlMgrWave.Wave;
			// Unlike the eclipse and clash systems, the selection value comes from the world
			// context, so the chosen table entry, and with it the background, follows that value.
			var rollIndex = Contexts.World.GetRacSelValForBG();
			bg = room.ScaledSpawnTable.GetSelectForValue(rollIndex).GetWave(wave).BG;
		}

		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}

}

public sealed class AbyssBattleBackgroundSettingSystem : BattleBackgroundSettingSystem
{

	public AbyssBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
	{
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity)
	{
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "AbyssBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities)
	{
		var btlMgrEntity = entities.SingleEntity();
		var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
		var wave = btlMgrEntity.btlMgrWave.Wave;
		// Scans the whole RoomStage list on each run and takes the first entry whose stage equals
		// the wave and whose roomID matches; any later duplicates are ignored.
		var roomStage = Contexts.Meta.GD.GetList<RoomStage>()
				.Find(item => item.stage == wave && item.roomID == roomID);
		string bg = roomStage.bgs;
		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}

}

public sealed class IncidentBattleBackgroundSettingSystem : BattleBackgroundSettingSystem
{

    public IncidentBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // Only the wave is checked, so this system reacts in whatever battle it is added to.
        return entity.hasBtlMgrWave;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var btlMgrEntity = entities.SingleEntity();
        var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
        var wave = btlMgrEntity.btlMgrWave.Wave;
        var roomStage = Contexts.Meta.GD.GetList<RoomStage>()
                .Find(item => item.stage == wave && item.roomID == roomID);
        string bg = roomStage.bgs;
        btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
        CreateBackground(bg);
    }

}

public sealed class NightmareBattleBackgroundSettingSystem : BattleBackgroundSettingSystem
{

	public NightmareBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
	{
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity)
	{
		return entity.hasBtlMgrWave && _battleContext.battleName.Value == "NightmareBattle";
	}

	protected override void Execute(List<BattleManagerEntity> entities)
	{
		var btlMgrEntity = entities.SingleEntity();
		var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
		var room = Contexts.GameData.Get<Room>(roomID);
		string bg;
		{
			var wave = btlMgrEntity.btlMgrWave.Wave;
			// As in the assault battle, the selection value is read from the world context.
			var rollIndex = Contexts.World.GetRacSelValForBG();
			bg = room.ScaledSpawnTable.GetSelectForValue(rollIndex).GetWave(wave).BG;
		}

		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);
	}

}


public sealed class TestBattleBackgroundSettingSystem : BattleBackgroundSettingSystem {

	public TestBattleBackgroundSettingSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return context.CreateCollector(BattleManagerMatcher.BtlMgrWave);
	}

	protected override bool Filter(BattleManagerEntity entity) {
		return entity.hasBtlMgrWave;
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
		var btlMgrEntity = entities.SingleEntity();
		// Zone 1 and wave 1 are fixed regardless of the wave component. Index 1 % Count is 0 for a
		// single background and 1 for two or more.
		var bgStageInfo = Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(1, 1);
		string bg = bgStageInfo.arrBackgrounds[1 % bgStageInfo.arrBackgrounds.Count];
		btlMgrEntity.ReplaceBtlMgrBackgroundID(bg);
		CreateBackground(bg);

	}

}
