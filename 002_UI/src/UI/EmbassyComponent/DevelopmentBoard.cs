/*
 * Shows one embassy region's development state: its name, level, background and icon, a point
 * progress bar toward the next level, a level-up button and badge, and four effect rows that
 * compare current and next-level values. SetRegion is the entry point. It reads the region
 * entity's stored level and point and pushes them through SetLevel and SetPoint, which refresh the
 * dependent widgets from the EmbassyRegionLevel game-data rows. Clicking level-up sends one server
 * request. Its reply rewrites the region entity and raises RegionLevelUpEvent, which this board
 * handles itself: it tweens the displayed point, applies the new level when the tween completes,
 * and opens a popup whose close is forwarded to Embassy. Pooled region art is returned on every
 * region switch and on destroy.
 */
using DG.Tweening;
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;
using System;
using System.Linq;
using UI.ButtonComponents;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.EmbassyComponent
{
    // Embassy!.DevelopTab.DevelopmentBoard
    public class DevelopmentBoard : MonoBehaviour
    {
        /// <summary>
        /// Region whose data the board shows; every game-data lookup filters by its ToString()
        /// name, so it must be set through SetRegion before any refresh runs.
        /// </summary>
        private GameEnums.Region _region;
        /// <summary>
        /// Displayed level; after a level-up it keeps the old value until the point tween
        /// completes, which is what lets the popup receive both the old and new levels.
        /// </summary>
        private int _level;
        /// <summary>
        /// Displayed point; during a level-up tween this is the animated value, not the entity's
        /// stored point.
        /// </summary>
        private float _point;

        public Text PointProgressRateText;
        public ProgressBar PointProgressBar;
        public Text LevelUpButtonText;
        public DarkableButton LevelUpButton;
        public Badge.BadgeDot LevelUpBadge;
        /// <summary>
        /// Chains point tweens across level-up events; it is null when nothing is animating and is
        /// reset by its own onKill handler.
        /// </summary>
        private Sequence _pointTweenerSequence;
        public event EventHandler<RegionLevelUpEventArgs> RegionLevelUpEvent;
        /// <summary>
        /// Must hold at least four rows, because UpdateEffectRows indexes 0 to 3 directly.
        /// </summary>
        public System.Collections.Generic.List<EffectRow> EffectRows;
        public Text RegionNameText;
        public Text RegionLevelText;
        public Embassy Embassy;
        public GameObject RegionIconPanel;
        protected ObjectFromSPA _regionIcon;	// for caching region icon
        public GameObject RegionBackgroundPanel;
        protected ObjectFromSPA _regionBackground;	// for caching map image
        // Transient
        private bool _isPendingResponse;	// 是否有发出且未收到回应的L3封包

        private void Awake()
        {
            // Init blank method so that receiving event handler list will be initialized
            RegionLevelUpEvent = delegate { };
            // The board listens to its own event, so raising it from the server callback is what
            // starts the point tween and the popup.
            RegionLevelUpEvent += OnLevelUpEvent;
        }

        private void OnDestroy()
        {
            // Pooled art goes back to SPAPool rather than being destroyed along with this object.
            if (_regionBackground != null)
            {
                SPAPool.Return(ref _regionBackground);
            }

            if (_regionIcon != null)
            {
                SPAPool.Return(ref _regionIcon);
            }
        }

        public void SetRegion(GameEnums.Region region)
        {
            _region = region;
            if (_pointTweenerSequence != null)
            {
                // Kill(false) stops a running level-up tween without completing it, so its
                // onComplete cannot apply the previous region's level; the sequence's onKill also
                // clears the field.
                _pointTweenerSequence.Kill(false);
            }

            // Level is set before point so that the max-level and requirement lookups already see
            // the new region; both setters refresh the button, badge and bar, so those three run
            // twice here.
            WorldEntity embassyRegionEntity = Contexts.World.GetEmbassyRegionEntity(_region);
            SetLevel(embassyRegionEntity.worldEmbassyRegionGrowth.Level);
            SetPoint(embassyRegionEntity.worldEmbassyRegionGrowth.Point);
            UpdateRegionText();
            UpdateRegionBackground();
            UpdateRegionIcon();
        }

        public void SetLevel(int value)
        {
            _level = value;
            UpdateLevelUpButton();
            UpdateLevelUpBadge();
            UdpatePointProgressBar();
            UpdateEffectRows();
            UpdateRegionLevelText();
        }

        public void SetPoint(float value)
        {
            // Called on every tween step during a level-up, so it refreshes only the
            // point-dependent widgets and leaves the effect rows and level text alone.
            _point = value;
            UpdateLevelUpButton();
            UpdateLevelUpBadge();
            UdpatePointProgressBar();
        }

        private void UpdateRegionText()
        {
            RegionNameText.text = Contexts.Meta.TextService.Get($"UNIT_REGION_{_region}");
        }

        private void UpdateRegionLevelText()
        {
            RegionLevelText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_POINT_LEVEL", _level);
        }

        /// <summary>
        /// 更新進度條
        /// </summary>
        private void UdpatePointProgressBar()
        {
            // Progress bar
            var currLevel = _level;
            // Example: at level 2 with a max of 5, the bar measures points against level 3's
            // requirement; at level 5, nextLevel 6 exceeds the max, so the bar shows full with the
            // max text.
            var nextLevel = currLevel + 1;
            var maxLevel = GetMaxLevel();

            // Rate text
            if (nextLevel > maxLevel)
            {
                PointProgressRateText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_POINT_MAX");
                PointProgressBar.Set(1f);
            }
            else
            {
                var requirePoint = GetRequirePoint(nextLevel);
                // Points are truncated for display: 120.7 points against a requirement of 300
                // reads "120/300" and sets the bar to about 0.40; points at or above the
                // requirement clamp the bar to 1.
                PointProgressRateText.text = $"{(int)_point}/{requirePoint}";
                PointProgressBar.Set(_point < requirePoint ? _point / requirePoint : 1f);
            }
        }

        private int GetMaxLevel()
        {
            // Rows are matched by comparing their region string with the enum name, so the data
            // must spell each region exactly as the enum does.
            var region_name = _region.ToString();
            var embassyRegionLevels = Contexts.Meta.GD.GetList<EmbassyRegionLevel>()
                                                      .Where(item => item.region.Equals(region_name))
                                                      .OrderBy(item => item.level);

            // Takes the highest configured level after the ascending sort; for example, rows for
            // levels 1 to 5 give 5, and a region with no rows gives 0.
            var maxLevel = embassyRegionLevels.Select(item => item.level).LastOrDefault();

            return maxLevel;
        }

        private int GetRequirePoint(int level)
        {
            var region_name = _region.ToString();
            var embassyRegionLevels = Contexts.Meta.GD.GetList<EmbassyRegionLevel>()
                                                      .Where(item => item.region.Equals(region_name))
                                                      .OrderBy(item => item.level);

            // Returns the requirement of the row with exactly this level; a level with no row,
            // such as max level + 1, yields the default value.
            var requirePoint = embassyRegionLevels.Where(item => item.level == level)
                                                  .Select(item => item.point)
                                                  .FirstOrDefault();

            return requirePoint;
        }

        private void UpdateLevelUpButton()
        {
            // Max is judged from the displayed level, while the On/Off decision below reads the
            // stored entity level and point, so during a tween the button follows the stored
            // values, not the animated ones.
            var isMaxLevel = _level == GetMaxLevel();
            // Button text
            LevelUpButtonText.text = Contexts.Meta.TextService.Get(isMaxLevel ? "EMBASSY_REGION_POINT_LEVELMAX" : "EMBASSY_REGION_POINT_LEVELUP");

            // Button state
            var regionEntity = Contexts.World.GetEmbassyRegionEntity(_region);
            var level = regionEntity.worldEmbassyRegionGrowth.Level;
            var point = regionEntity.worldEmbassyRegionGrowth.Point;

            var nextLevel = level + 1;
            var nextRequirePoint = GetRequirePoint(nextLevel);

            // On only when the region is not at max and the stored point meets the next level's
            // requirement; for example, point 300 against a requirement of 300 enables it.
            LevelUpButton.SetButtonState((!isMaxLevel && nextRequirePoint <= point) ? global::ButtonComponents.DarkableButtonComponents.ButtonState.On : global::ButtonComponents.DarkableButtonComponents.ButtonState.Off, false);
        }

        private void UpdateLevelUpBadge()
        {
            var regionEntity = Contexts.World.GetEmbassyRegionEntity(_region);
            // The badge's condition comes wholly from the entity extension, independent of this
            // board's own requirement checks.
            LevelUpBadge.SetManualOn(regionEntity.IsEmbassyRegionLvUpAvail());
        }

        /// <summary>
        /// The level-up button: with the next level's points reached, asks for the next level; the answer's growth
        /// goes to the region's entity and RegionLevelUpEvent tells the boards (one request at a time).
        /// </summary>
        public void OnClickLevelUpButton()
        {
            var growth = Contexts.World.GetEmbassyRegionEntity(_region).worldEmbassyRegionGrowth;
            // Repeats the button's checks against the stored growth, so a click while a reply is
            // pending, at max level, or short of points sends nothing.
            if (_isPendingResponse || growth.Level >= GetMaxLevel() || GetRequirePoint(growth.Level + 1) > growth.Point)
                return;

            // Set before the call and cleared first in the callback, so even a failed reply
            // unlocks later clicks; the loading UI is keyed by the same API name for opening and
            // closing.
            _isPendingResponse = true;
            UIOpener.OpenLoadingUI("embassy/regionLevelUp");
            var param = new FF.Param.EmbassyRegionLevelUp() { regionID = _region.ToString(), nextLevel = growth.Level + 1 };
            Contexts.Start.Server.CallSeqNoAPI("embassy/regionLevelUp", param, l3FuncRes =>
            {
                _isPendingResponse = false;
                UIOpener.CloseLoadingUI("embassy/regionLevelUp");
                var res = FuncHelper.FuncResFromL3Res<EmbassyRegionLevelUp>(l3FuncRes);
                // On a failed reply nothing is applied and no event is raised, so the display
                // stays unchanged.
                if (!res.IsOK)
                    return;
                // General changes are applied first, then the updated region's growth is
                // overwritten with the returned point and level, so the event's handlers read the
                // new values from the entity.
                Contexts.World.ApplyChanges(res);
                Contexts.World.GetEmbassyRegionEntity(res.regionUpdated.regionID)
                    .ReplaceWorldEmbassyRegionGrowth(res.regionUpdated.point, res.regionUpdated.level);
                RegionLevelUpEvent(this, new RegionLevelUpEventArgs(res.regionUpdated.level));
            });
        }

        /// <summary>
        /// 響應升級事件
        /// </summary>
        private void OnLevelUpEvent(object sender, EventArgs args)
        {
            // Target values come from the entity, which the level-up callback has just updated.
            var regionEntity = Contexts.World.GetEmbassyRegionEntity(_region);
            var level = regionEntity.worldEmbassyRegionGrowth.Level;
            var point = regionEntity.worldEmbassyRegionGrowth.Point;
            // Progress bar
            if (_pointTweenerSequence == null)
            {
                // SetUpdate(true) runs the sequence on unscaled time, so it keeps animating even
                // when the game's time scale is 0.
                _pointTweenerSequence = DOTween.Sequence().SetUpdate(true);
                // Tweens _point from its displayed value to the new stored point over 0.35
                // seconds, calling SetPoint on each step so the bar and text follow.
                var pointTweener = DOTween.To(
                    getter: () => _point,
                    setter: (x) => SetPoint(x),
                    endValue: point,
                    duration: 0.35f)
                .SetAutoKill(true)
                .SetUpdate(true);
                _pointTweenerSequence.Append(pointTweener);
                pointTweener.onComplete += () =>
                {
                    // Level is applied only after the point animation ends; the point is then set
                    // again so the bar is recomputed against the new level's requirement.
                    SetLevel(level);
                    SetPoint(point);
                };
                // Clearing the field on kill lets the next event build a fresh sequence instead of
                // appending to one that has ended.
                _pointTweenerSequence.onKill += () => _pointTweenerSequence = null;
            }
            else
            {
                // A level-up that arrives while the sequence still runs appends another
                // 0.35-second point tween behind the current one rather than starting a second
                // sequence.
                _pointTweenerSequence.Append(DOTween.To(
                    getter: () => _point,
                    setter: (x) => SetPoint(x),
                    endValue: point,
                    duration: 0.35f)
                .SetAutoKill(true)
                .SetUpdate(true))
                .SetUpdate(true);
            }

            // 顯示Popup
            UIOpener.OpenMenuUI("ui_villageembassy", nameof(GameEnums.EmbassyPopupAsset.EmbassyDevelopPopup), go =>
            {
                var popup = go.GetComponent<EmbassyDevelopedPopup>();
                // At this point _level still holds the value from before the level-up, because
                // SetLevel waits for the tween, so the popup receives the old and new levels, for
                // example 2 and 3.
                popup.Init(_region, _level, level);
                // Closing the popup hands control to Embassy.LevelUpAfterEvent.
                popup.CloseEvent += OnCloseEmbassyDevelopPopupEvent;
            });
        }

        private void OnCloseEmbassyDevelopPopupEvent(object sender, CloseEventArgs args)
        {
            Embassy.LevelUpAfterEvent();
        }

        /// <summary>
        /// 更新使用者李增益清單
        /// </summary>
        private void UpdateEffectRows()
        {
            // ========================================
            // 1. 市場成員上限
            // ========================================
            #region 
            var marketSlotNameRow = EffectRows[0];
            // Each row reads its current value at _level and its next value at _level + 1 unless
            // at max, where next equals current; the plus marker and next value appear only when
            // the two differ.
            marketSlotNameRow.gameObject.SetActive(true);
            // Text
            marketSlotNameRow.NameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_MARKET_GOODS");

            var currEmbassyRegionLevel = Contexts.GameData.GetEmbassyRegionLevel(_region.ToString(), _level);
            var currMarketSlot = currEmbassyRegionLevel.marketSlot;
            marketSlotNameRow.ValueText.text = $"{currMarketSlot}";


            var nextMarketSlot = currMarketSlot;
            // 非最大等級
            if (_level != GetMaxLevel())
            {
                // Guarded by the max-level check because no level row exists past the max.
                var nextEmbassyRegionLevel = Contexts.GameData.GetEmbassyRegionLevel(_region.ToString(), _level + 1);
                nextMarketSlot = nextEmbassyRegionLevel.marketSlot;
            }

            var isShowNext = currMarketSlot != nextMarketSlot;
            marketSlotNameRow.PlusTextPanel.SetActive(isShowNext);
            marketSlotNameRow.NextValueText.gameObject.SetActive(isShowNext);

            if (isShowNext)
            {
                marketSlotNameRow.NextValueText.text = $"{nextMarketSlot}";
            }
            #endregion

            // ========================================
            // 2. 市場等級
            // ========================================
            #region 
            var marketLevelNameRow = EffectRows[1];
            marketLevelNameRow.gameObject.SetActive(true);
            // Text
            marketLevelNameRow.NameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_MARKET_TIER");

            // This region's market product sets are matched by the "SPE_" prefix plus the region
            // name and sorted by their minimum embassy level.
            var marketPrdLists = Contexts.GameData.GetList<MarketPrdList>()
                                                     .Where(item => item.marketSetID.Equals($"SPE_{_region}"))
                                                     .OrderBy(item => item.minEmbassyLv)
                                                     .ToList();

            var marketTierNumber = 0;
            // The tier is the last set whose minimum level has been reached, falling back to the
            // first set; its 1-based position is the shown number. Example: minimum levels 1, 4
            // and 7 at level 5 give tier 2, and level 6 would show next tier 3. An empty list
            // leaves 0.
            var currMarketPrd = marketPrdLists.Where(item => item.minEmbassyLv <= _level)
                                                .LastOrDefault();
            currMarketPrd = currMarketPrd ?? marketPrdLists.FirstOrDefault();

            if (currMarketPrd != null)
            {
                // Text 從1開始
                marketTierNumber = marketPrdLists.FindIndex(item => item.id == currMarketPrd.id) + 1;
            }


            var nextMarketTierNumber = marketTierNumber;
            // 非最大等級
            if (_level != GetMaxLevel())
            {
                // Repeats the same lookup for level + 1; the variable is reused, so it holds the
                // next tier's set afterwards.
                currMarketPrd = marketPrdLists.Where(item => item.minEmbassyLv <= (_level + 1))
                                                          .LastOrDefault();
                currMarketPrd = currMarketPrd ?? marketPrdLists.FirstOrDefault();

                if (currMarketPrd != null)
                {
                    // Text 從1開始
                    nextMarketTierNumber = marketPrdLists.FindIndex(item => item.id == currMarketPrd.id) + 1;
                }
            }

            var isShowNextMarketTier = marketTierNumber != nextMarketTierNumber;
            marketLevelNameRow.PlusTextPanel.SetActive(isShowNextMarketTier);
            marketLevelNameRow.NextValueText.gameObject.SetActive(isShowNextMarketTier);

            marketLevelNameRow.ValueText.text = $"{marketTierNumber}";

            if (isShowNextMarketTier)
            {
                marketLevelNameRow.NextValueText.text = $"{nextMarketTierNumber}";
            }
            #endregion

            // ========================================
            // 3. 市場折扣
            // ========================================
            #region 
            var marketDisCountNameRow = EffectRows[2];
            marketDisCountNameRow.gameObject.SetActive(true);
            // Text
            marketDisCountNameRow.NameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_MARKET_DISCOUNT");

            currEmbassyRegionLevel = Contexts.GameData.GetEmbassyRegionLevel(_region.ToString(), _level);
            var currMarketDiscountRate = currEmbassyRegionLevel.marketDiscountRate;
            var nextMarketDiscountRate = currMarketDiscountRate;
            // 非最大等級
            if (_level != GetMaxLevel())
            {
                var nextEmbassyRegionLevel = Contexts.GameData.GetEmbassyRegionLevel(_region.ToString(), _level + 1);
                nextMarketDiscountRate = nextEmbassyRegionLevel.marketDiscountRate;
            }

            // The rate is a fraction passed on as a percentage, so 0.15 becomes 15; a rate of 0 or
            // below shows the no-discount text instead.
            marketDisCountNameRow.ValueText.text = currMarketDiscountRate > 0 ? Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_DISCOUNT", currMarketDiscountRate * 100) :
                                                                                Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_NODISCOUNT");

            var isShowNextDiscount = currMarketDiscountRate != nextMarketDiscountRate;
            marketDisCountNameRow.PlusTextPanel.SetActive(isShowNextDiscount);
            marketDisCountNameRow.NextValueText.gameObject.SetActive(isShowNextDiscount);


            if (isShowNextDiscount)
            {
                marketDisCountNameRow.NextValueText.text = Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_DISCOUNT", nextMarketDiscountRate * 100);
            }
            #endregion

            // ========================================
            // 4. Embassy解鎖技能等級上限
            // ========================================
            #region
            var skillLevels = Contexts.GameData.GetList<EmbassyRegionSkillLevel>()
                .OrderBy(item => item.unlockRegLv)
                .ToList();

            // After the ascending sort, this is the skill level with the lowest unlock
            // requirement.
            var lastSkillLevel = skillLevels.FirstOrDefault();

            // 解鎖技能等級上限
            if (_level >= lastSkillLevel.unlockRegLv - 1)
            {
                // The row shows real values from one level below the lowest unlock level upward.
                // For example, with an unlock level of 3, levels 2 and above show _level and,
                // unless at max, _level + 1. Below that, the row shows 0 with no next value.
                var skillLevelRow = EffectRows[3];
                skillLevelRow.gameObject.SetActive(true);
                // Text
                skillLevelRow.NameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_SKILL_LEVEL_MAXUP");
                skillLevelRow.ValueText.text = $"{_level}";

                var isMaxLevel = _level == GetMaxLevel();
                skillLevelRow.PlusTextPanel.SetActive(!isMaxLevel);
                skillLevelRow.NextValueText.gameObject.SetActive(!isMaxLevel);
                if (!isMaxLevel)
                {
                    skillLevelRow.NextValueText.text = $"{_level + 1}";
                }
            }
            else
            {
                var skillLevelRow = EffectRows[3];
                skillLevelRow.gameObject.SetActive(true);
                // Text
                skillLevelRow.NameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_SKILL_LEVEL_MAXUP");
                skillLevelRow.ValueText.text = "0";
                skillLevelRow.PlusTextPanel.SetActive(false);
                skillLevelRow.NextValueText.gameObject.SetActive(false);
            }
            #endregion
        }

        /// <summary>
        /// Update the background image using the region (_region) field of DevelopmentBoard.
        /// </summary>
        private void UpdateRegionBackground()
        {
            if (_regionBackground != null)
            {
                // The previous region's image is returned before the new one is fetched, so
                // switching regions never leaves two backgrounds under the panel.
                SPAPool.Return(ref _regionBackground);
            }

            // If the pool yields null, the field stays null and the panel shows nothing.
            _regionBackground = SPAPool.GetUI("ui_villageembassy", $"RegionBg/RegionBg_{_region}", RegionBackgroundPanel.transform, false);

            if (_regionBackground != null)
            {
                _regionBackground.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Update the icon using the region (_region) field of DevelopmentBoard.
        /// </summary>
        private void UpdateRegionIcon()
        {
            if (_regionIcon != null)
            {
                // Uses the same return-then-fetch pattern as the background, so only one icon sits
                // under the panel.
                SPAPool.Return(ref _regionIcon);
            }

            _regionIcon = SPAPool.GetUI("ui_icon", $"IconComponent/UnitIconComponent/RegionIcons/{_region}", RegionIconPanel.transform, false);

            if (_regionIcon != null)
            {
                _regionIcon.gameObject.SetActive(true);
            }
        }
    }
}
