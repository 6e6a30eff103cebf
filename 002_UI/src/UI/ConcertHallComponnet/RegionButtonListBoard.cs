using FF;
using UI.Badge;
using UnityEngine;
using Event = GameData.JsonObject.Event;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UI.Icons;
using Controllers;

namespace UI.ConcertHallComponnet
{
	public class RegionButtonListBoard : MonoBehaviour
	{
		protected GameEnums.Region _region;

		public GameEnums.Region Region {
			get { return _region; }
			protected set { _region = value; }
		}

		public List<GameObject> RegionButtons;

		public List<BadgeDot> RegionBadgeDots;

		public RegionChangedEvent RegionChangedEvent;

		public GameObject SelectedMark;

		public AutoFocusingGameObjectListPanel RegionButtonListPanel;
		
		public string swipeSFX_ID;
		
		
		public void Start()
		{
			RegionButtonListPanel.Init((int) _region);
		}


		/// <summary>
		/// Does nothing when there are no dots or when the region's index has no dot. An id already
		/// on the dot is not added twice.
		/// </summary>
		public void AddRegionBadgeDotTargetID(GameEnums.Region region, string targetID)
		{
			if (RegionBadgeDots == null)
				return;
			if (RegionBadgeDots.Count <= (int) region)
				return;
			
			var target = RegionBadgeDots[(int)region];
			if (target.TargetIDs.Contains(targetID))
				return;
			
			target.AddTargetID(targetID);
		}


		/// <summary>
		/// A left swipe steps to the previous region and a right swipe to the next. The index wraps
		/// at both ends: with 4 buttons, left from 0 gives 3 and right from 3 gives 0. Any other
		/// direction keeps the region but still plays the sound and reselects it.
		/// </summary>
		public void OnSwipeLeftEvent(SwipeDirection direction)
		{
			int regionIndex = (int)_region;
			switch (direction)
			{
				case SwipeDirection.Left:
					--regionIndex;
					break;
				case SwipeDirection.Right:
					++regionIndex;
					break;
			}

			int regionCount = RegionButtons.Count;
			if (regionIndex < 0)
				regionIndex = regionCount - 1;
			else if (regionIndex >= regionCount)
				regionIndex = 0;

			AudioController.PlaySFX(swipeSFX_ID, false);
			
			SetRegion((GameEnums.Region) regionIndex);
		}

		public void OnClickRegionButton(int index)
		{
			SetRegion((GameEnums.Region)index);
		}
		
		/// <summary>
		/// The mark is moved under the chosen button and made its first sibling so it draws behind
		/// the button's content. Listeners then hear the new region, and the panel recentres last.
		/// </summary>
		private void SetRegion(GameEnums.Region region)
		{
			_region = region;
			
			var selectedRegionButton = RegionButtons[(int)_region];
			SelectedMark.transform.SetParent(selectedRegionButton.transform,false);
			SelectedMark.transform.SetAsFirstSibling();
			RegionChangedEvent.Invoke(_region);
			RegionButtonListPanel.SetCenterGameObjectIndex((int)_region,false);
		}
	}
}
