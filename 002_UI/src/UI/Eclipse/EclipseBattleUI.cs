/*
 * In-battle UI for Eclipse runs: it shows a wave strip of boss icons, marks each cleared wave, and
 * handles the server's finishEclipse reply by tearing down the battle and showing the IdleBattle
 * view. A give-up defeat is recorded in _defeatByGiveUp when the battle manager enters defeat.
 * That flag later decides whether the reply leads back to the dungeon popup or on to the result
 * popup. The chest button on the wave strip is shown and hidden together with the other battle
 * buttons.
 */
using FF;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Sound;
using UnityEngine.EventSystems;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using FENVOLIA.Backend;
using Res = FF.Res;


namespace UI.Eclipse
{
    public class EclipseBattleUI : BattleUIBase
    {
        EclipseWave                                     _eclipseWave;

        protected override void Awake()
        {
            // Both are set before base.Awake(), so any use of them during base setup sees the
            // Eclipse values.
            _battleName   = "EclipseBattle";
            _partyType    = GameEnums.PartyType.Eclipse;

            base.Awake();
            _eclipseWave = gameObject.FindDeepChild( "EclipseWave" ).GetComponent<EclipseWave>();
        }

        public override void OnBtlMgrAnyWave( BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, Res.WaveSpawn waveSpawnGen )
        {
            BattleManagerContext     btnMgrContext  = Contexts.BattleManager( _battleName );

            ObscuredString           roomID         = btnMgrContext.btlMgrRoomInfo.RoomID;
            ObscuredInt              totalWaveCount = btnMgrContext.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();
            ObscuredInt              currentWave    = btnMgrContext.btlMgrWave.Wave;
            GameData.JsonObject.Room room           = Contexts.GameData.Get<GameData.JsonObject.Room>( roomID );

            // Wave 1 builds the strip from the boss unit IDs of every wave spawn that has boss
            // info; each later wave marks the previous one as killed, so entering wave 3 calls
            // ShowKillMark(2).
            if( 1 == currentWave )
                _eclipseWave.Initialize( btnMgrContext.btlMgrRoomInfo.BattleSpawn.GetAllWaveSpawns()
                    .Where( waveSpawn => null != waveSpawn.BossInfo )
                    .Select( waveSpawn => waveSpawn.BossInfo.UnitID ).ToList() );
            else
                _eclipseWave.ShowKillMark( currentWave - 1 );
        }

        public override void OnWorldProxyAnyServerResp( WorldEntity entity, string ApiCmd, FuncResBase Resp )
        {
            // Only the finishEclipse reply is handled; any other command is ignored.
            if( ApiCmd == "tdEclipse/finishEclipse" )
            {
                HandleEclipseBattleFinishedResp( Resp );
            }
        }

        protected override void SetButtonObjectsActive( bool active )
        {
            base.SetButtonObjectsActive( active );
            _eclipseWave.SetChestButtonActive( active );
        }

        /// <summary>
        /// Teardown runs before the server result is checked: the IdleBattle view is shown, pools
        /// under this battle name are cleared, the expedition BGM starts and the idle battle's unit
        /// and background resources are preloaded.
        /// </summary>
        private void HandleEclipseBattleFinishedResp( FuncResBase resp )
        {
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();

            FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
                delegate ( IBattleViewEventHandler handler, BaseEventData data )
                {
                    handler.ShowBattleView( "IdleBattle", true );
                } );
            FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
                delegate ( IBattleViewEventHandler handler, BaseEventData data )
                {
                    handler.HideIdleBattle();
                } );

            GameInst.GOPC.ClearAllPools( _battleName );

            Sound.BGMPlayer.Instance.PlayBGM( "bgm", EDefaultBGMType.EXPEDITION );
            BattleResourceIDHelper idHelper = BattleResourceIDHelper.Create( "IdleBattle", null );
            IEnumerable<string> unitIDs = idHelper.GetUnitIDs();
            IEnumerable<string> bgIDs = idHelper.GetBGIDs();

            GameInst.BattleResourceManager.PrepareBattleResources( unitIDs, bgIDs, delegate
            {
                // This UI closes only once those resources are ready; a failed reply then shows an
                // error box and opens neither popup.
                Close();

                if( false == resp.IsOK )
                {
                    UIOpener.OpenMessageBox( "INCIDENT_CO_INVALID", MsgPopup.ButtonFlag.OK );
                    return;
                }

                Res.TDEclipseFinish resEclisep = (Res.TDEclipseFinish)resp;

                // The give-up flag set in OnBtlMgrAnyStateDefeat selects the dungeon popup; any
                // other finish shows the result popup with the grade name looked up from the
                // reply's eclipseGrade.
                if( _defeatByGiveUp == true )
                {
                    FF.UIOpener.OpenMenuUI( "ui_eclipse", "EclipseDungeonPopup", ( GameObject go ) =>
                    {
                        Sound.BGMPlayer.Instance.Pause();
                    } );
                }
                else
                {
                    UIOpener.OpenMenuUI( "ui_eclipse", "EclipseBattleResult", ( GameObject go ) =>
                    {
                        go.GetComponent<EclipseBattleResult>().Init( Contexts.GameData.Get<GameData.JsonObject.RoomEclipse>( resEclisep.eclipseGrade ).GradeName );
                    } );
                }
            } );
        }

        public override void OnBtlMgrAnyStateDefeat( BattleManagerEntity entity )
        {
            SetButtonObjectsActive( false );

            if( entity.hasBtlMgrTransitToDefeat == true &&
                entity.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.GIVEUP )
            {
                _defeatByGiveUp = true;
            }
        }
    }
}
