/*
 * Declares a callback taking a BattleManagerEntity, zone and wave as ObscuredInt, and a WaveSpawn.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF.Res;

public interface IBtlMgrAnyWaveListener
{
    void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen);
}
