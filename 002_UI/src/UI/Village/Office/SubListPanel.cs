/*
 * Fills the ranking sub-list for one category. OpenSubListPanel returns the previous header icon
 * and checks whether the first rank entry belongs to the local player. That entry fills MyRanking;
 * otherwise MyRanking is built from the local player's own data. It then sets the header icon and
 * title, passes the remaining entries to RankingScrollView and shows Empty when none remain.
 * Finally it replaces the badge dot's target ids. The reward button opens a popup for the category
 * from the last open.
 */
using System.Collections.Generic;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UI.Asset;
using UI.Badge;
using UnityEngine;

namespace UI.Village.Office
{
	/// <summary>
	/// 지역 목록
	/// </summary>
	public class SubListPanel : MonoBehaviour
	{
		//랭킹 -> 타이틀 -> 아이콘
		public LocalizedText TitleText;
		//랭킹 -> 타이틀 -> 지역평
		public Transform RegionHeadSlot;
		private ObjectFromSPA _icon;
		//랭킹 -> 나의 순위
		public RegionRankingListRow MyRanking;
		//랭킹 > 순위 리스트
		public RankingScrollView RankingScrollView;

		public BadgeDot BadgeDot;
		// Empty
		public GameObject Empty;
		private RankingCategoryButton _category;

		private List<RankQueryRank.Rank> _ranks;
		private bool _mySelf;

		//랭킹 -> 리스트 -> 서브리스트
		public void OpenSubListPanel(RankingCategoryButton category, List<RankQueryRank.Rank> ranks)
		{
			CleanUp();

			_category = category;
			_ranks = ranks;
			
			var myId = Contexts.World.GetUserIDSelf();
			// An empty list counts as not-self, so MyRanking is built from local data.
			_mySelf = (0 < ranks.Count) ? (myId == ranks[0].plGaUID) : false;

			if (_mySelf)
			{
				var rank = ranks[0];
				MyRanking.Init(category.Category, rank, 0, true);
			}
			else
			{
				MyRanking.InitSelf(category.Category);
			}

			
			SettingPage(category);
			SettingList(category.Category);
			SettingBadgeDot(category.TargetIDs);
		}
		
		private void SettingPage(RankingCategoryButton category)
		{
			// The header prefab path is built from the category string.
			_icon = SPAPool.GetUI("ui_villageoffice", $"RankingRegionHead/RegionHead_{category.Category}", RegionHeadSlot);
			_icon.gameObject.SetActive(true);

			TitleText.SetText(category.GetLocalTextID());
			TitleText.text.color = category.GetTextColor();
		}

		private void SettingList(string category)
		{
			var ranks = _ranks;
			if (_mySelf)
			{
				// ranks refers to the same list passed to OpenSubListPanel. The own entry is
				// removed from that list before the scroll view receives it.
				ranks.RemoveAt(0);
			}

			this.RankingScrollView.Init(category, ranks);

			Empty.SetActive(ranks.Count == 0);
		}

		private void SettingBadgeDot(List<string> targetIDs)
		{
			// Reuses or creates the target list, so old ids never carry over between categories.
			if (BadgeDot.TargetIDs == null)
			{
				BadgeDot.TargetIDs = new List<string>();
			}
			else
			{
				BadgeDot.TargetIDs.Clear();
			}
			foreach (var id in targetIDs)
			{
				BadgeDot.AddTargetID(id);
			}
		}

		private void OnDestroy()
		{
			CleanUp();

			_category = null;
			_ranks = null;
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
		
		
		//랭킹 -> 서브리스트 -> 보상버튼
		public void OnClickRankingRewardButton()
		{
			UIOpener.OpenMenuUI("ui_villageoffice", "VillageOfficeRankingPopup", go =>
			{
				// Uses the category stored by the most recent OpenSubListPanel call.
				go.GetComponent<VillageOfficeRankingPopup>().Init(_category);
			});
		}
	}
}
