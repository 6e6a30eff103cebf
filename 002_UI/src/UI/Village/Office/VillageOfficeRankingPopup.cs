/*
 * Shows the ranking reward popup for one category: a region icon, a coloured title and a scroll
 * view of the category's rewards ordered by index. The content is scrolled so the first finished
 * but unclaimed reward sits at the top. The scroll step is read from the scroll view's row size
 * and gap when Init runs.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Events;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UI.ButtonComponents;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.Office
{
    public class VillageOfficeRankingPopup : MenuUI
    {
        public Transform RegionIconSlot;
        private ObjectFromSPA _icon;
        
        public LocalizedText TitleText;

        public Transform Content;

        public RankingRewardScrollView RankingRewardScrollView;

        float _gap;
        
        public override void Close()
        {
            TriggerCloseEvent();
        }
        
        public void Init(RankingCategoryButton category)
        {
            CleanUp();

            _gap = RankingRewardScrollView.RowSize.y + RankingRewardScrollView.Gap;
            
            SettingPage(category);
            var topRewardIndex = SettingList(category);
            PlayFocusingRankingRewardAnimation(topRewardIndex);
        }
        
        private void SettingPage(RankingCategoryButton category)
        {
            _icon = SPAPool.GetUI("ui_villageoffice", "RankingRegionIcon/RegionIcon_" + category.Category, RegionIconSlot, false);
            _icon.gameObject.SetActive(true);

            TitleText.SetText(category.GetLocalTextID());
            TitleText.text.color = category.GetTextColor();
        }

        private int SettingList(RankingCategoryButton category)
        {
            var rankingRewardList =
                (from unit in Contexts.GameData.GetList<RankingRewardScoreType>()
                    where unit.rankMainID == category.RankMainID
                    orderby unit.index
                    select unit).ToList();

            // Stays 0 when no reward is both finished and unclaimed.
            var topRewardIndex = 0;
            for (int index = 0; index < rankingRewardList.Count; index++)
            {
                if (Contexts.World.IsRankOrderFinished(rankingRewardList[index].rankOrderID) && !Contexts.World.IsRankOrderRewardTaken(rankingRewardList[index].id))
                {
                    topRewardIndex = index;
                    break;
                }
            }

            // Keeps the last rows from scrolling past the end. With 10 rewards and the first
            // claimable one at index 8, the top index becomes 6.
            topRewardIndex = Mathf.Min(topRewardIndex, rankingRewardList.Count - 4);
            
            RankingRewardScrollView.Init(rankingRewardList);
            
            return topRewardIndex;
        }

        void PlayFocusingRankingRewardAnimation(int topRewardIndex)
        {
            // Each index step moves the content by _gap; for example, _gap 120 and index 6 place
            // the content at y 720.
            Content.localPosition = new Vector2(Content.localPosition.x, topRewardIndex * _gap);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            CleanUp();
        }
        
        public void CleanUp()
        {
            CleanUpRegionIcon();
        }

        private void CleanUpRegionIcon()
        {
            if (_icon != null)
            {
                SPAPool.Return(ref _icon);
            }
        }
    }
}
