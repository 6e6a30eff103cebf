/*
 * Runs the per-region relic screen. It shows the relic slots for the selected region, tracks which
 * relic set is active there, and switches the background music to match. A region chosen on the
 * region button board goes through SetRegion to OnSetRegion, which refreshes every slot and
 * recomputes the active set ID. SetActiveSetID then passes that ID to the effect board and the
 * music player. Clicking a slot opens a popup, and the popup's mount event calls
 * OnRelicMountedEvent, which plays the activation animation only when a set newly becomes active.
 */
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;
using UnityEngine;
using Utilities;
using Valu = FF.Types.Valu;

namespace UI
{
    public class ConcertHall : T1MenuUI
    {
        public List<ConcertHallComponnet.RelicSlot> RelicSlots;
        public ConcertHallComponnet.SetEffectBoard SetEffectBoard;
        public ConcertHallComponnet.RegionButtonListBoard RegionButtonListBoard;
        public SwipeEventTrigger SwipeEventTrigger;
        public ConcertHallComponnet.SetActivatedAnimation SetActivatedAnimation;

        protected override void Start()
        {
            base.Start();
            // The initial region is applied before the board listener is attached. _region starts
            // at NULL_VAL, so the equality guard in SetRegion lets this first call through unless
            // the two values are equal.
            SetRegion(GameEnums.Region.Valencia);
            RegionButtonListBoard.RegionChangedEvent.AddListener((region) =>
            {
                SetRegion(region);
            });
            foreach (GameEnums.Region region in System.Enum.GetValues(typeof(GameEnums.Region)))
            {
                RegionButtonListBoard.AddRegionBadgeDotTargetID(region, $"c#gallery#better_relic#region#{region}");
            }

            // _activeSetID was already set by the SetRegion call above, so the insert sound plays
            // only when the starting region has no active set; otherwise OnSetActiveSetID has
            // already started the set's music.
            if (string.IsNullOrEmpty(_activeSetID))
            {
                Controllers.AudioController.PlayInsertSFX("INSERT_CONCERT");
            }
        }

        private void SetActiveSetID(string setID)
        {
            _activeSetID = setID;
            OnSetActiveSetID();
        }

        private void OnSetActiveSetID()
        {
            SetEffectBoard.SetSetID(_activeSetID);

            if (string.IsNullOrEmpty(_activeSetID))
            {
                Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE_CONCERT, true);
            }
            else
            {
                // Substring(4) drops the first four characters of the set ID to form the last BGM
                // argument, so an ID shorter than four characters throws here.
                Sound.BGMPlayer.Instance.PlayBGM("bgm_relic", EDefaultBGMType.RELIC, true, _activeSetID.Substring(4));
            }
        }

        public void OnClickRelicIconSlot(int part)
        {
            Controllers.AudioController.StopNowPlayingInsertSFX();

            // Once the popup is open, the swipe trigger is switched off, and it is switched back
            // on only from the popup's CloseEvent, so swiping stays disabled for as long as the
            // popup is shown.
            FF.UIOpener.OpenMenuUI("ui_villageconcert", "ConcertPopup", go =>
            {
                var popup = go.GetComponent<SetRelicPopup>();
                // The int from the slot is cast directly to RelicPart, so the caller must pass a
                // valid RelicPart value.
                popup.Init(RegionButtonListBoard.Region, (GameEnums.RelicPart)part);
                popup.RelicMountedEvent.AddListener(OnRelicMountedEvent);
                SwipeEventTrigger.gameObject.SetActive(false);
                popup.CloseEvent += (sender, args) =>
                {
                    SwipeEventTrigger.gameObject.SetActive(true);
                };
            });
        }

        public void SetRegion(GameEnums.Region region)
        {
            // Choosing the current region again does nothing: slots, set ID and music are left
            // untouched.
            if (_region == region)
            {
                return;
            }

            _region = region;
            OnSetRegion();
        }

        private void OnSetRegion()
        {
            RelicSlots.ForEach((slot) =>
            {
                slot.SetRegion(_region);
            });
            SetActiveSetID(GetActiveSetID(_region));
        }

        public void OnRelicMountedEvent(GameEnums.Region region, GameEnums.RelicPart part, string relicGuid)
        {
            // The slots are refreshed with the region the popup reports, but the set ID below is
            // read for _region.
            RelicSlots.ForEach((item) =>
            {
                item.SetRegion(region);
            });

            // isChanged is computed before SetActiveSetID overwrites the field. For example, "" to
            // a set ID gives true and plays the animation, while mounting again into an already
            // complete set gives false and plays nothing.
            var setID = GetActiveSetID(_region);
            var isChanged = _activeSetID != setID;
            SetActiveSetID(setID);

            if (!string.IsNullOrEmpty(_activeSetID) && isChanged)
            {
                SetActivatedAnimation.SetSetID(_activeSetID);
                SetActivatedAnimation.Play();
            }

            // Only the first slot whose part matches gets the equip animation, and only when a
            // non-empty relic GUID was reported.
            ConcertHallComponnet.RelicSlot targetSlot = RelicSlots.Where(item => item.RelicPart.Equals(part)).FirstOrDefault();
            if (targetSlot != null)
            {
                if (!string.IsNullOrEmpty(relicGuid))
                {
                    targetSlot.RelicIcon.IconAnimator.PlayEquipAnimation("Equip");
                }
            }
        }

        private string GetActiveSetID(GameEnums.Region region)
        {
            return Contexts.World.GetActiveRelicSetID(region);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// _region starts at NULL_VAL so the first SetRegion is not skipped; _activeSetID is empty
        /// whenever the region has no active set.
        /// </summary>
        GameEnums.Region _region = GameEnums.Region.NULL_VAL;
        string _activeSetID = string.Empty;
    }
}
