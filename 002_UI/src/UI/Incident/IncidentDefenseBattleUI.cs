/*
 * Drives the on-screen status for a defense incident battle: the wave counter, the portal HP text
 * and bar, a short countdown before the next enemy spawn list, and a temporary banner when extra
 * wave time is added. Awake fixes the battle name and party type, and Start uses that name to
 * register this component as a listener on both the battle-manager and the battle contexts. Each
 * callback then writes straight into its widgets. OnDestroy removes only the listeners that still
 * exist and stops any running banner coroutine.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Utilities;

namespace UI.Incident
{
    public class IncidentDefenseBattleUI : IncidentBattleUIBase,
        IBtlMgrAnyIncidentDefClearedGroupCountListener, IBtlMgrAnyIncidentDefCurrentGroupIndexListener,
        IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener,
        IBattleUnitAnyPortalHPListener, IBattleAnyTimerInciEsncEnemySpawnListGenListener
    {
        public LocalizedText textWave;

        public LocalizedText textPortalStatus;
        public EmbassyComponent.ProgressBar progressBar;

        public GameObject waveCountdownObj;
        public LocalizedText textWaveCountdown;

        public GameObject plusTimeObj;
        public LocalizedText textPlusTime;

        protected override void Awake()
        {
            // Both fields are assigned before base.Awake runs, so they are already in place during
            // base initialisation and when Start looks up the contexts by name.
            _battleName = "IncidentEssenceBattle";
            _partyType = GameEnums.PartyType.IncidentDef;
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();

            var btlMgrContext = Contexts.BattleManager(_battleName);

            btlMgrContext.btlMgrListenerUIEntity.AddBtlMgrAnyIncidentDefClearedGroupCountListener(this);
            btlMgrContext.btlMgrListenerUIEntity.AddBtlMgrAnyIncidentDefCurrentGroupIndexListener(this);
            btlMgrContext.btlMgrListenerUIEntity.AddBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(this);

            var btlContext = Contexts.Battle(_battleName);
            // The flag is raised before battleListenerUIEntity is used for the registrations
            // below; OnDestroy checks the same flag before touching that entity.
            btlContext.isBattleListenerUI = true;
            btlContext.battleListenerUIEntity.AddBattleUnitAnyPortalHPListener(this);
            btlContext.battleListenerUIEntity.AddBattleAnyTimerInciEsncEnemySpawnListGenListener(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            var btlMgrContext = Contexts.BattleManager(_battleName);
            // The contexts may already be gone at teardown, so each removal is guarded by a
            // null-safe flag check and a has-check on the specific listener.
            if (btlMgrContext?.isBtlMgrListenerUI == true)
            {
                if (btlMgrContext.btlMgrListenerUIEntity.hasBtlMgrAnyIncidentDefClearedGroupCountListener)
                    btlMgrContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyIncidentDefClearedGroupCountListener(this, true);

                if (btlMgrContext.btlMgrListenerUIEntity.hasBtlMgrAnyIncidentDefCurrentGroupIndexListener)
                    btlMgrContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyIncidentDefCurrentGroupIndexListener(this, true);

                if (btlMgrContext.btlMgrListenerUIEntity.hasBtlMgrEventAnyIncidentWaveExtraTimeAddedListener)
                    btlMgrContext.btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(this, true);
            }

            var btlContext = Contexts.Battle(_battleName);
            if (btlContext?.isBattleListenerUI == true)
            {
                if (btlContext.battleListenerUIEntity.hasBattleUnitAnyPortalHPListener)
                    btlContext.battleListenerUIEntity.RemoveBattleUnitAnyPortalHPListener(this, true);

                if (btlContext.battleListenerUIEntity.hasBattleAnyTimerInciEsncEnemySpawnListGenListener)
                    btlContext.battleListenerUIEntity.RemoveBattleAnyTimerInciEsncEnemySpawnListGenListener(this, true);
            }

            // Stops the plus-time banner coroutine so it does not outlive this component.
            StopAllCoroutines();
        }

        public void OnBtlMgrAnyIncidentDefClearedGroupCount(BattleManagerEntity entity, ObscuredInt value)
        {
            var btlMgrContext = Contexts.BattleManager(_battleName);
            // Each callback receives only one of the two counters, so the other is read from the
            // context to keep the text consistent.
            SetGroupIndexText(value, btlMgrContext.btlMgrIncidentDefCurrentGroupIndex.Value);
        }

        public void OnBtlMgrAnyIncidentDefCurrentGroupIndex(BattleManagerEntity entity, ObscuredInt value)
        {
            var btlMgrContext = Contexts.BattleManager(_battleName);
            SetGroupIndexText(btlMgrContext.btlMgrIncidentDefClearedGroupCount.Value, value);
        }
        
        private void SetGroupIndexText(int clearedGroupIdx, int currentGroupIdx)
        {
            // The current group index is zero-based, so 2 cleared with current index 3 displays "2
            // / 4".
            textWave.SetText($"{clearedGroupIdx} / {currentGroupIdx + 1}");
        }
        
        public void OnBattleUnitAnyPortalHP(BattleEntity entity, ObscuredFloat value)
        {
            // The format 0.# keeps at most one decimal, so an HP of 45.25 against a max of 100
            // shows "45.3% / 100%".
            textPortalStatus.SetText($"{value:0.#}% / {entity.battleUnitPortalMaxHP.Value:0.#}%");
            // The bar gets the HP fraction, 45.25 / 100 = 0.4525 in the example above.
            progressBar.Set((float)value / (float)entity.battleUnitPortalMaxHP.Value);
        }

        public void OnBattleAnyTimerInciEsncEnemySpawnListGen(BattleEntity entity, ObscuredFloat value)
        {
            // The countdown appears only while the remaining time is strictly between 0 and 3
            // seconds; at 0 or at 3 and above it is hidden.
            if (value > 0f && value < 3f)
            {
                waveCountdownObj.SetActive(true);
                // Rounding up keeps the countdown from ever reading 0 while it is visible: 2.1
                // shows "3" and 0.4 shows "1".
                textWaveCountdown.SetText(((int)System.Math.Ceiling((float)value)).ToString());
            }
            else
            {
                waveCountdownObj.SetActive(false);
            }
        }

        public void OnBtlMgrEventAnyIncidentWaveExtraTimeAdded(BattleManagerEntity entity, float value)
        {
            entity.isBtlMgrDestroyed = true;

            // Any earlier banner coroutine is stopped so a new addition restarts the full 4-second
            // display instead of being hidden early by the old one.
            StopAllCoroutines();
            StartCoroutine(ShowPlusTimeText(value));
        }

        private System.Collections.IEnumerator ShowPlusTimeText(float time)
        {
            plusTimeObj?.SetActive(true);

            // The added time is formatted with TextFormatter's MS format and prefixed with a plus
            // sign.
            textPlusTime?.SetText($"+{TextFormatter.FormatTimeString(time, TextFormatter.TimeFormat.MS)}");

            // Real time is used, so the banner still hides after 4 seconds when Time.timeScale is
            // changed or zero.
            yield return new WaitForSecondsRealtime(4f);

            plusTimeObj?.SetActive(false);
        }
    }
}
