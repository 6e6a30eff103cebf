/*
 * Keeps the selected region for a filter made of toggles and raises RegionChangedEvent when it
 * changes. Each toggle handler reacts only when its toggle is turned on, and passes its fixed
 * region to SetRegion. SetRegion ignores a region equal to the current one. SetRegionToggleOn
 * works the other way, turning the toggles on or off to match a region. Start uses it to show the
 * serialized initial region.
 */
using System.Collections.Generic;
using FF;
using GameEnums;
using UI.RegionFilterComponent;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class RegionFilterPanel : MonoBehaviour
    {
        public RegionChangedEvent RegionChangedEvent;
        /// <summary>
        /// Outside code can read the region but changes it only through SetRegion.
        /// </summary>
        public GameEnums.Region Region
        {
            get { return _region; }
            protected set
            {
                _region = value;
            }
        }
        [SerializeField]
        private GameEnums.Region _region = GameEnums.Region.NONE;

        // predefined list of toggle objects for setting region
        public List<Toggle> RegionToggles;

        public void Start()
        {
            SetRegionToggleOn(_region);
        }

        public void SetRegionToggleOn(GameEnums.Region region)
        {
            // Toggle 0 stands for NONE and is on only when no region is chosen.
            RegionToggles[0].isOn = (region==GameEnums.Region.NONE);

            // Toggles from index 1 onward match regions by enum value, offset by one: toggle i is
            // on when the region's integer value is i - 1. A region whose value is 2 turns on
            // toggle 3.
            for (int index = 1; index < RegionToggles.Count; index++)
                RegionToggles[index].isOn = (int)(region) == (index - 1);
        }
        
        /// <summary>
        /// Re-selecting the current region raises no event, so listeners hear each change once.
        /// </summary>
        private void SetRegion(GameEnums.Region region, bool isForce=false)
        {
            // 동일할 경우 이벤트 처리하지 않음
            if (Region == region) return;
            
            // 지역번호 갱신
            Region = region;
            
            // 지역번호 조회 이벤트 처리
            RegionChangedEvent.Invoke(Region);
        }

        public void SetRegion(GameEnums.Region region)
        {
            SetRegion(region, false);
        }

        public void OnNoneToggleValueChanged(bool value)
        {
            // Only the toggle being turned on selects a region; a change to off is ignored here
            // and in the handlers below.
            if (!value) return;
            SetRegion(GameEnums.Region.NONE);
        }

        public void OnRoyalToggleValueChanged(bool value)
        {
            if (!value) return;
            SetRegion(GameEnums.Region.ROYAL);
        }

        public void OnUnderdogToggleValueChanged(bool value)
        {
            if (!value) return;
            SetRegion(GameEnums.Region.UNDERDOG);
        }

        public void OnDelToggleValueChanged(bool value)
        {
            if (!value) return;
            SetRegion(GameEnums.Region.DEL);
        }

        public void OnBazToggleValueChanged(bool value)
        {
            if (!value) return;
            SetRegion(GameEnums.Region.BAZ);
        }

        public void OnPortToggleValueChanged(bool value)
        {
            if (!value) return;
            SetRegion(GameEnums.Region.PORT);
        }

        public void OnGoldenDragonToggleValueChanged(bool value)
        {
            if (!value) return;
            SetRegion(GameEnums.Region.GOLDENDRAGON);
        }
    }
}
