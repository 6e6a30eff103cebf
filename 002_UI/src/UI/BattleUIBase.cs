/*
 * Abstract base for battle screens. In Awake it subscribes to the named battle manager's wave and
 * state events and to world server responses, then opens the party panel; OnDestroy unsubscribes.
 * State events show the give-up panel during combat and hide it on victory, restart and defeat. A
 * defeat not caused by giving up opens the defeat result after three seconds. The give-up button
 * and the Android back button pause the battle and open the pause popup, which unpauses when
 * closed.
 */
using System.Collections;
using UnityEngine;
using UI.Party;
using GameEnums;
using CodeStage.AntiCheat.ObscuredTypes;
using Sound;
using FF;
using FF.Res;
using UI.Field;
using ButtonComponents;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI
{
    public abstract class BattleUIBase : T1MenuUI,
        IBtlMgrAnyWaveListener,
        IBtlMgrAnyStateCombatListener,
        IBtlMgrAnyStateVictoryListener,
        IBtlMgrAnyStateDefeatListener,
        IBtlMgrAnyStateRestartListener,
        IWorldProxyAnyServerRespListener
    {
        public Party.Party Party;

        public LocalizedText ZoneText;
        public LocalizedText WaveText;

        public GameObject GiveUpButtonPanel;
        public ButtonComponents.DarkableButton GiveUpButton;
        
        public bool HidePauseMenuRestartBtn;
        
        /// <summary>
        /// Read in Awake and OnDestroy to find the battle manager context, so a subclass that uses
        /// another battle must set it before base.Awake runs, as with _partyType.
        /// </summary>
        protected string _battleName = "MainBattle";
        protected PartyType _partyType;
        /// <summary>
        /// Set instead of showing the defeat result when the defeat came from giving up.
        /// </summary>
        protected bool _defeatByGiveUp;

        public abstract void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen);
        public abstract void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FF.FuncResBase Resp);

        protected virtual void Awake()
        {
            var ctx = Contexts.BattleManager(_battleName);

            ctx.btlMgrListenerUIEntity.AddBtlMgrAnyWaveListener(this);
            ctx.btlMgrListenerUIEntity.AddBtlMgrAnyStateVictoryListener(this);
            ctx.btlMgrListenerUIEntity.AddBtlMgrAnyStateDefeatListener(this);
            ctx.btlMgrListenerUIEntity.AddBtlMgrAnyStateRestartListener(this);
            ctx.btlMgrListenerUIEntity.AddBtlMgrAnyStateCombatListener(this);

            //world proxy 리스너는 프레임워크 내부에서 쓰는 것이므로 OnServerResp 받더라도 UI는 열려있지 않을 수 있음
            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);

            Party.Open(_battleName, _partyType);

            // Starts the give-up button in its Normal state, which OnAndroidBackButton requires
            // before acting.
            GiveUpButton?.SetButtonState(DarkableButtonComponents.ButtonState.Normal);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            var ctx = Contexts.BattleManager(_battleName);

            //UI 구현시 중간에 리스너 추가한 경우에 초기화 안되어 있으면 터질 수 있으므로 체크.
            if (ctx.isBtlMgrListenerUI)
            {
                // Each removal is guarded by its has-check, so a listener component that was never
                // added is not removed.
                if (ctx.btlMgrListenerUIEntity.hasBtlMgrAnyWaveListener) ctx.btlMgrListenerUIEntity.RemoveBtlMgrAnyWaveListener(this);
                if (ctx.btlMgrListenerUIEntity.hasBtlMgrAnyStateVictoryListener) ctx.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateVictoryListener(this);
                if (ctx.btlMgrListenerUIEntity.hasBtlMgrAnyStateDefeatListener) ctx.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateDefeatListener(this);
                if (ctx.btlMgrListenerUIEntity.hasBtlMgrAnyStateRestartListener) ctx.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateRestartListener(this);
                if (ctx.btlMgrListenerUIEntity.hasBtlMgrAnyStateCombatListener) ctx.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateCombatListener(this);
            }

            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
        }

        public virtual void OnClickGiveUpButton()
        {
            // Pause happens before the popup opens. The matching Unpause is tied to that popup's
            // CloseEvent, so closing the popup resumes the battle.
            UIBattlePauseHelper.Pause();
            UIOpener.OpenMenuUI("ui_battle", "EntryBattlePausePopup", (go) =>
            {
                EntryBattlePausePopup ui = go.GetComponent<EntryBattlePausePopup>();
                ui.Init(_battleName, HidePauseMenuRestartBtn);
                ui.CloseEvent += (sender, args) =>
                {
                    UIBattlePauseHelper.Unpause();
                };
            });
        }

        protected void PlayMainBattleBGM()
        {
            BGMPlayer.Instance.PlayBattleBGM("MainBattle");
        }

        public override void OnAndroidBackButton()
        {
            // Back acts like the give-up button only when the button exists, is in Normal state
            // and its own object is active.
            if (GiveUpButton != null
                && GiveUpButton.State == DarkableButtonComponents.ButtonState.Normal
                && GiveUpButton.gameObject.activeSelf)
            {
                OnClickGiveUpButton();
            }
        }

        protected virtual void SetButtonObjectsActive(bool active)
        {
            GiveUpButtonPanel.gameObject.SetActive(active);
        }

        public virtual void OnBtlMgrAnyStateVictory(BattleManagerEntity entity)
        {
			SetButtonObjectsActive(false);
		}

		/// <summary>
		/// 조작 금지
		/// </summary>
		public virtual void OnBtlMgrAnyStateRestart(BattleManagerEntity entity)
		{
			SetButtonObjectsActive(false);
		}

		public virtual void OnBtlMgrAnyStateDefeat(BattleManagerEntity entity)
		{
			SetButtonObjectsActive(false);

			var reason = entity.btlMgrTransitToDefeat;
			// A give-up defeat only records the flag. Any other reason, or no recorded reason,
			// starts the delayed result screen.
			if (entity.hasBtlMgrTransitToDefeat && reason.Reason == BattleDefeatType.GIVE_UP)
            {
                _defeatByGiveUp = true;
            }
			else
            {
                StartCoroutine(ShowDefeatResult());
            }
        }

        protected virtual IEnumerator ShowDefeatResult()
        {
            // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the result back.
            yield return new WaitForSeconds(3.0f);

            UIOpener.OpenMenuUI("ui_fieldbattle", "FieldBattleDefeatResult");
        }

        /// <summary>
        /// 조작 가능
        /// </summary>
        public virtual void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
        {
			SetButtonObjectsActive(true);
		}
    }
}
