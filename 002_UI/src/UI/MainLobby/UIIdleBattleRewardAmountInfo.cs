/*
 * Manages the idle battle reward panel. It holds an elapsed time display, three reward rows for
 * gold, crystal and essence, and an animator that opens and closes the panel. Initialize passes
 * the shared data helper and the stacked time callback on to the elapsed time display. When the
 * panel starts, or is re-enabled after initialization, a short delayed sequence toggles it, and
 * disabling resets it to closed.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace UI.MainLobby
{
    public class UIIdleBattleRewardAmountInfo : MonoBehaviour
    {
        [SerializeField]
        private UIIdleBattleElapsedTimeInfo m_kIdleBattleElapsedTimeInfo;
        
        [SerializeField]
        private List<UIRewardAmountElement> m_listRewardAmountElement;

        private const string REWARD_GOLD_TEXT_ID = "NEGLECT_REWARD_GOLD";
        private const string REWARD_CRYSTAL_TEXT_ID = "NEGLECT_REWARD_CRYSTAL";
        private const string REWARD_ESSENCE_TEXT_ID = "NEGLECT_REWARD_ESSENCE";

        private ProgressMapDataHelper m_kMapDataHelper;

        public Animator Animator;

        public double GetStackedTime
        {
            get
            {
                return m_kIdleBattleElapsedTimeInfo.StackedTime;
            }
        }

        private bool _isInitialized;
        public void Initialize(ProgressMapDataHelper kDataHelper, Action<double> funcOnUpdatStackedTime)
        {
            _isInitialized = true;
            m_kMapDataHelper = kDataHelper;
            m_kIdleBattleElapsedTimeInfo.Initialize(kDataHelper, funcOnUpdatStackedTime);
        }
        
        private void OnEnable()
        {
            // Enables before Initialize are skipped; Start covers the first appearance.
            if (!_isInitialized)
            {
                return;
            }
            
            PlayOpeningAnimation();
        }

        private void Start()
        {
            PlayOpeningAnimation();
        }

        protected Sequence _openingAnimation;

        private void PlayOpeningAnimation()
        {
            // Killing any pending sequence first keeps two delayed toggles from both firing, which
            // would open and then close the panel.
            if (_openingAnimation != null)
            {
                _openingAnimation.Kill(false);
            }
            
            _openingAnimation = DOTween.Sequence();
            _openingAnimation.AppendInterval(0.2f);
            // After 0.2 seconds the callback toggles _isOpen. From the closed state that OnDisable
            // sets, this opens the panel.
            _openingAnimation.AppendCallback(() => OnClickButton());
            _openingAnimation.SetAutoKill();
            // SetUpdate(true) runs the delay on unscaled time, so it still completes when the time
            // scale is zero.
            _openingAnimation.SetUpdate(true);
            // Clears the field once the sequence finishes or is killed, so a completed sequence is
            // never killed a second time.
            _openingAnimation.OnKill(() => _openingAnimation = null);
        }

        private void OnDisable()
        {
            _isOpen = false;
            UpdateState();
        }

        public void UpdateRewardAmountPanel()
        {
            m_kIdleBattleElapsedTimeInfo.UpdateStackedTime();
            UpdateRewardAmountInfo();
        }

        private void UpdateRewardAmountInfo()
        {
            // Each amount is the per-clear-time drop for the current zone times the helper's
            // affect multiplier, truncated to a whole number. For example, 120.0 gold times 1.5
            // gives 180, and 33.0 times 1.5 = 49.5 gives 49.
            double dRewardAffect = m_kMapDataHelper.GetRewardAmountAffectValue();
            int iZone = m_kMapDataHelper.GetCurrZoneInfo().zone;
            long iGoldAmount = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.gold, iZone) * dRewardAffect);
            long iCrystalAmount = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.crystal, iZone) * dRewardAffect);
            long iEssenceAmount = (long)(Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.essence, iZone) * dRewardAffect);
            
            // The list order is fixed: index 0 is gold, 1 is crystal and 2 is essence, so the
            // serialized list needs at least three elements.
            m_listRewardAmountElement[0].SetRewardAmountText(REWARD_GOLD_TEXT_ID, iGoldAmount);
            m_listRewardAmountElement[1].SetRewardAmountText(REWARD_CRYSTAL_TEXT_ID, iCrystalAmount);
            m_listRewardAmountElement[2].SetRewardAmountText(REWARD_ESSENCE_TEXT_ID, iEssenceAmount);
        }

        private void OnDestroy()
        {
            // Each element's Destroy is called before the list is cleared and released.
            for (int i = 0; i < m_listRewardAmountElement.Count; i++)
            {
                m_listRewardAmountElement[i].Destroy();
                m_listRewardAmountElement[i] = null;
            }
            m_listRewardAmountElement?.Clear();
            m_listRewardAmountElement = null;

            m_kMapDataHelper = null;
        }

        private bool _isOpen = false;
        public void OnClickButton()
        {
            _isOpen = !_isOpen;
            UpdateState();
        }

        private void UpdateState()
        {
            // Both triggers are reset before one is set, so a stale pending trigger cannot fire
            // after the new one.
            Animator.ResetTrigger("Close");
            Animator.ResetTrigger("Open");
            Animator.SetTrigger(_isOpen ? "Open" : "Close");
        }
    }
}
