/*
 * VIP page that shows the player's VIP icon and progress toward the next level, and lets the
 * player page through levels to preview their effect texts and rewards. Awake reads the shop VIP
 * level, clamping it at 0, takes the top level from the VipLevel table and the viewable cap from
 * VipView, fills the header with Init, and renders the current level with Resetting. Next and
 * Previous move _previewVipLevel by one, and the OnState methods clamp it between 0 and the caps
 * and hide a button at its bound. The icon and the effect text objects come from the common
 * GameObject cache and are returned to it when the page is rerendered or destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UI.IconGrids;
using UnityEngine;
using UnityEngine.UI;

namespace UI {
    public class OptionVIP : T2MenuUI {
        public Transform BlessingIconSlot;
        [SerializeField]
        Text m_kVIPGradeText;
        [SerializeField]
        ValuIconGrid m_kValuIconGrid;
        [SerializeField]
        GameObject m_kNextButton;
        [SerializeField]
        GameObject m_kPreviousButton;
        [SerializeField]
        Text m_kVIPPointText;
        [SerializeField]
        Text m_kRemainText;
        [SerializeField]
        Animator m_kVIPPointAnimator;
        [SerializeField]
        Transform m_kContent;
        [SerializeField]
        GameObject m_kCover;
        /// <summary>
        /// Level icon taken from the common cache and returned in OnDestroy.
        /// </summary>
        GameObject m_kIconImage;

        int _vipLevel;
        /// <summary>
        /// Level currently shown, which changes with Next and Previous.
        /// </summary>
        int _previewVipLevel;

        const int _minimumVipLevel = 0;
        /// <summary>
        /// Viewable cap from GetMaximumVipLevel; _maxVipLevel is the Level of the last VipLevel
        /// entry.
        /// </summary>
        int _maximumVipLevel;
        int _maxVipLevel;

        /// <summary>
        /// Gauge fraction kept so that OnEnable can apply it again.
        /// </summary>
        float _fValue;

        /// <summary>
        /// Effect text objects shown for the previewed level, returned to the cache before each
        /// rerender.
        /// </summary>
        List<GameObject> m_ktextList = new List<GameObject>();

        protected void Awake()
        {
            _vipLevel = Contexts.World.GetShopVipLevel();
            if(_vipLevel < 0)
                _vipLevel = 0;
            _previewVipLevel = _vipLevel;
            _maxVipLevel = Contexts.GameData.GetList<GameData.JsonObject.VipLevel>().Last().Level;
            _maximumVipLevel = GetMaximumVipLevel();
            Init();
            Resetting(_previewVipLevel);
            // Passing false only sets the visibility of the buttons and does not clamp the level.
            OnStateNextButton(false);
            OnStatePreviousButton(false);
        }

        int GetMaximumVipLevel()
        {
            var iValue = 0;

            foreach (GameData.JsonObject.VipView vip in Contexts.GameData.GetList<GameData.JsonObject.VipView>())
            {
                // The first VipView row whose min..max range holds the player's level supplies the
                // cap; if no row matches, the cap stays 0.
                if (vip.min <= _vipLevel && _vipLevel <= vip.max)
                {
                    iValue = vip.value;
                    break;
                }
            }

            if (iValue < 0)
            {
                // A negative value means the player's level plus a constant; for example, level 3
                // with a constant of 2 gives a cap of 5.
                iValue = _vipLevel + Contexts.GetConstant<int>("VIP_VIEW_NEXT_BENEFIT");
            }

            return iValue;
        }

        int GetShopVipPoint()
        {
            var iShopVipLvel = Mathf.Max(0, Contexts.World.GetShopVipLevel());
            var iShopVipPoint = Contexts.World.GetShopVipPoint();

            // Returns the larger of the current level's vipPoint threshold and the player's
            // points; a threshold of 500 with 480 stored points shows 500.
            return Mathf.Max(Contexts.GameData.Get<GameData.JsonObject.VipLevel>(iShopVipLvel).vipPoint, iShopVipPoint);
        }

        public void Init()
        {
            var iShopVipLevel = Mathf.Max(0, Contexts.World.GetShopVipLevel());
            var iShopVipPoint = GetShopVipPoint();
            var baseItem = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get(
                "ui",
                "UIImage/IconImage/BlessingIcon/" + GetVipIcon(iShopVipLevel),
                BlessingIconSlot,
                false);
            m_kIconImage = baseItem;
            m_kIconImage.gameObject.SetActive(true);
            // Draws the level number on the icon's text.
            m_kIconImage.GetComponentInChildren<Text>().text = string.Format("{0}", iShopVipLevel);

            var nextVipLevelData = Contexts.GameData.Get<GameData.JsonObject.VipLevel>(iShopVipLevel + 1);
            // A null entry means there is no next level, so the player is at the top.
            if (nextVipLevelData != null)
            {
                var iNextShopVipPoint = nextVipLevelData.vipPoint;
                var iShopVipPoint_Head = iShopVipPoint;
                var textVIPPoint = string.Format("{0}/{1}", iShopVipPoint_Head, iNextShopVipPoint);
                m_kVIPPointText.text = textVIPPoint;
                // With 600 points and 1000 needed for the next level, the text reads "600/1000",
                // the gauge is 0.6 and the remaining amount is 400.
                _fValue = (float)iShopVipPoint_Head / (float)iNextShopVipPoint;
                m_kVIPPointAnimator.SetFloat("Gauge", _fValue);

                int iShopVipPoint_Remain = iNextShopVipPoint - iShopVipPoint_Head;
                m_kRemainText.text = Contexts.Meta.TextService.Get("VIP_LEVEL_NEED_EXP", iShopVipPoint_Remain);
            }
            else
            {
                // At the top level the gauge is full, the point text is empty and the amount still
                // needed is 0.
                m_kVIPPointText.text = string.Empty;
                _fValue = 1.0f;
                m_kVIPPointAnimator.SetFloat("Gauge", _fValue);
                m_kRemainText.text = Contexts.Meta.TextService.Get("VIP_LEVEL_NEED_EXP", 0);
            }
        }

        string GetVipIcon(int vipLevel)
        {
            return Contexts.GameData.Get<GameData.JsonObject.VipLevel>(vipLevel).icon;
        }

        void Resetting(int vipLevel)
        {
            m_kVIPGradeText.text = Contexts.Meta.TextService.Get("VIP_LEVEL", vipLevel);
            
            // Returns the previous level's text objects before building new ones.
            m_ktextList.ForEach(effect =>
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(effect);
            });
            
            m_ktextList.Clear();

            var textList = new List<string>();
            if (vipLevel == 0)
            {
                // Level 0 uses one text entry split into lines, one object per line.
                textList = Contexts.Meta.TextService.Get("POPUP_VIP_NO_EFFECT_DESC01").Split('\n').ToList();
            }
            else
            {
                textList = Contexts.World.GetVipEffectTextsFor(vipLevel);
            }

            foreach (var text in textList)
            {
                var baseItem = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get(
                    "ui",
                    "UIImage/IconImage/BlessingIcon/Prefab",
                    m_kContent,
                    false
                );
                baseItem.gameObject.SetActive(true);
                baseItem.GetComponent<Text>().text = text;

                m_ktextList.Add(baseItem);
            }

            // Clears the reward grid before it is filled for the new level.
            m_kValuIconGrid.CleanUp();

            var vipRewards = Contexts.World.GetVipRewardsFor(vipLevel);
            m_kValuIconGrid.Init(vipRewards);

            // The cover shows for levels at or below the player's own level.
            m_kCover.SetActive(vipLevel <= _vipLevel);
        }        
        #region UI Event Handlers
        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickNextButton()
        {
            // OnStateNextButton with changed set to true clamps the new level; Previous only needs
            // its visibility refreshed.
            _previewVipLevel += 1;
            OnStateNextButton();
            OnStatePreviousButton(false);
            Resetting(_previewVipLevel);
        }

        public void OnClickPreviousButton()
        {
            _previewVipLevel -= 1;
            OnStateNextButton(false);
            OnStatePreviousButton();
            Resetting(_previewVipLevel);
        }
        #endregion

        void OnStateNextButton(bool changed = true)
        {
            // Checks the table top first, then the view cap; with _maxVipLevel at 15 and a cap of
            // 5, a preview level of 5 hides Next.
            if (_maxVipLevel <= _previewVipLevel)
            {
                if (changed)
                    _previewVipLevel = _maxVipLevel;
                m_kNextButton.SetActive(false);
            }
            else if (_maximumVipLevel <= _previewVipLevel)
            {
                if (changed)
                    _previewVipLevel = _maximumVipLevel;
                m_kNextButton.SetActive(false);
            }
            else
            {
                m_kNextButton.SetActive(true);
            }
        }

        void OnStatePreviousButton(bool changed = true)
        {
            // Below 0 the level is pulled back to 0 when changed is true.
            if (_previewVipLevel <= _minimumVipLevel)
            {
                if (changed)
                    _previewVipLevel = _minimumVipLevel;
                m_kPreviousButton.SetActive(false);
            }
            else
            {
                m_kPreviousButton.SetActive(true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_kValuIconGrid.CleanUp();
            m_kValuIconGrid = null;

            if( m_kIconImage != null )
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }

            if(m_ktextList != null)
            {
                m_ktextList.ForEach(text =>
                {
                    FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(text);
                });

                m_ktextList = null;
            }
        }

        protected void OnEnable() {
			// Applies the stored gauge value again each time the page is enabled.
			m_kVIPPointAnimator.SetFloat("Gauge", _fValue);
        }
    }
}
