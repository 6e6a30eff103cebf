/*
 * Popup for a Vip level change from one level to another. Init takes both level icons from the
 * shared common object cache, gathers the rewards of every level gained into one merged list for
 * the icon grid, sets the level texts, then plays the level-up sound and animation. OnDestroy
 * cleans up the grid and returns both icons to the cache.
 */
using System.Collections.Generic;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using GameEnums;
using Controllers;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI {
    public class VipLevelUpPopup : T2MenuUI {
        public Transform BeforeIconSlot;
        private GameObject m_kBeforeIconImage;

        public Transform AfterIconSlot;
        private GameObject m_kAfterIconImage;
        
        public UI.IconGrids.ValuIconGrid ValuIconGrid;
        public UnityEngine.UI.Text BeforeLevel;
        public UnityEngine.UI.Text AfterLevel;

        [SerializeField]
        private Animator m_kAnimator;

        private int _before;
        private int _after;
        
        public void Init(int before, int after) {
            _before = before;
            _after = after;

            // The icon path comes from the VipLevel data for that level. The cached object is
            // placed under its slot, and its child text shows the level number.
            m_kBeforeIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get("ui", "UIImage/IconImage/BlessingIcon/" + GetVipIcon(before), BeforeIconSlot, false);
            m_kBeforeIconImage.gameObject.SetActive(true);
            m_kBeforeIconImage.GetComponentInChildren<UnityEngine.UI.Text>().text = $"{before}";

            m_kAfterIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get("ui", "UIImage/IconImage/BlessingIcon/" + GetVipIcon(after), AfterIconSlot, false);
            m_kAfterIconImage.gameObject.SetActive(true);
            m_kAfterIconImage.GetComponentInChildren<UnityEngine.UI.Text>().text = $"{after}";

            var rewards = new List<ValuObj>();
            // Covers levels above before up to and including after. For example, before 2 and
            // after 5 collects the rewards of levels 3, 4 and 5; if after is not above before, the
            // list stays empty.
            for (int i = before + 1; i <= after; i++) {
                var rewardsFromLevel = Contexts.World.GetVipRewardsFor(i);
                foreach (var reward in rewardsFromLevel) {
                    // Rewards are merged into the running list through the ValuObjUtil helper
                    // rather than appended directly.
                    ValuObjUtil.AddValuIntoListMergingIMMUTABLE(rewards, reward);
                }
            }
            
            ValuIconGrid.Init(rewards);

            BeforeLevel.text = $"{before}";
            AfterLevel.text = $"{after}";

            PlayLevelUpAnimation();
        }

        public void VipAfterLevel() {
         
        }

        private string GetVipIcon(int vipLevel) {
            var vipLevelJson = Contexts.GameData.Get<VipLevel>(vipLevel);
            return vipLevelJson.icon;
        }

        private void PlayLevelUpAnimation() {
            AudioController.PlaySFX("UI_USER_LEVELUP_001");
            // Resetting first clears any pending Levelup trigger, so repeated calls do not leave
            // an extra one queued.
            m_kAnimator.ResetTrigger("Levelup");
            m_kAnimator.SetTrigger("Levelup");
        }

        public override void OnAndroidBackButton() {
            // The Android back button closes the popup.
            Close();
        }

        protected override void OnDestroy() {
            base.OnDestroy();

            ValuIconGrid.CleanUp();
            ValuIconGrid = null;

            // The icons go back to the cache instead of being destroyed, because Init took them
            // from it.
            if(m_kBeforeIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kBeforeIconImage);
                m_kBeforeIconImage = null;

            }
            if (m_kAfterIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kAfterIconImage);
                m_kAfterIconImage = null;
            }
            
            m_kAnimator = null;
        }
    }
}
