/*
 * HUD for the crystal incident battle that shows the slime count and briefly shows an extra-time
 * label. Awake sets the battle name and party type before the base Awake. Start subscribes to the
 * slime-count and extra-time events on the battle manager's UI listener entity, and OnDestroy
 * removes each listener only if it is still there. Each extra-time event restarts a coroutine that
 * shows "+time" for four seconds.
 */
namespace UI.Incident
{
    using UI;
    using UI.Icons;
    using Utilities;
    using UnityEngine;
    using UnityEngine.UI;
    using GameData.JsonObject;
    using System.Collections.Generic;
    using System.Collections;
    using GameEnums;
    using CodeStage.AntiCheat.ObscuredTypes;

    public class IncidentSlimeBattleUI : IncidentBattleUIBase, IBtlMgrAnyIncidentSlimeCountListener,
                                         IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener
    {
        public LocalizedText textSlimeCount;

        public GameObject plusTimeObj;
        public LocalizedText textPlusTime;

        protected override void Awake()
        {
            _battleName = "IncidentCrystalBattle";
            _partyType = GameEnums.PartyType.IncidentSlime;

            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
            var btlMgrContext = Contexts.BattleManager(_battleName);
            btlMgrContext.btlMgrListenerUIEntity.AddBtlMgrAnyIncidentSlimeCountListener(this);
            btlMgrContext.btlMgrListenerUIEntity.AddBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            var bmtgContext = Contexts.BattleManager(_battleName);
            if (bmtgContext != null && bmtgContext.isBtlMgrListenerUI)
            {
                if (bmtgContext.btlMgrListenerUIEntity.hasBtlMgrAnyIncidentSlimeCountListener)
                {
                    bmtgContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyIncidentSlimeCountListener(this);
                }
                if (bmtgContext.btlMgrListenerUIEntity.hasBtlMgrEventAnyIncidentWaveExtraTimeAddedListener)
                {
                    bmtgContext.btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIncidentWaveExtraTimeAddedListener(this);
                }
            }

            // Stops the label coroutine so it does not run on after this object is gone.
            StopAllCoroutines();
        }

        public void OnBtlMgrAnyIncidentSlimeCount(BattleManagerEntity entity, ObscuredInt value)
        {
            textSlimeCount.SetText(value.ToString());
        }

        public void OnBtlMgrEventAnyIncidentWaveExtraTimeAdded(BattleManagerEntity entity, float value)
        {
            // Sets isBtlMgrDestroyed on the entity that carried the event.
            entity.isBtlMgrDestroyed = true;

            // Stopping first means a newer event restarts the four-second display instead of being
            // hidden early by an older coroutine.
            StopAllCoroutines();
            StartCoroutine(ShowPlusTimeText(value));
        }

        private IEnumerator ShowPlusTimeText(float time)
        {
           plusTimeObj?.SetActive(true);
           textPlusTime?.SetText("+" + TextFormatter.FormatTimeString(time, TextFormatter.TimeFormat.Minute));

            // Real time is used, so the wait is not affected by Time.timeScale.
            yield return new WaitForSecondsRealtime(4f);

            plusTimeObj?.SetActive(false);
        }
    }
}
