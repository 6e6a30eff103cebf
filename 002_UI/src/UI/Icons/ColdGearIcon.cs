/*
 * Shows a stackable cold-gear entry with count text, selection controls and badges, built on
 * GearIconBase. It is filled either from an ArmoryIconInfo or directly from an ID and counts. Both
 * paths end in SetColdGearCountText, which stores Count and SelectedCount and switches the count
 * text, the full-stack mark and the decrease control. Both click callbacks receive Index, which
 * the owner assigns. The IIconHaving members match the icon against armory info and read the gear
 * entity's new-added flag for the New badge.
 */
using Entitas;
using FF;
using FF.Types;
using System;
using UI.Badge;
using UI.GearUpgrade;
using UI.IconGrids;
using UI.IconInfos;
using UI.IconSlots;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;


namespace UI.Icons
{
    public class ColdGearIcon : GearIconBase, IIconHaving
    {
        /// <summary>
        /// Listeners are fired by the decrease handler and are removed in CleanUp.
        /// </summary>
        public PointerClickEvent PointerClickDecColdGearCountEvent;
        public Text ColdGearCount;
        public GameObject ColdGearCountDecrease;
        public ColdGearID ColdGearID { get; protected set; }
        public int SelectedCount { get; protected set; }
        public int Count { get; protected set; }
        /// <summary>
        /// Passed to both click callbacks so the owner can tell which entry was clicked.
        /// </summary>
        public int Index { get; set; }

        private Action<int> m_funcOnClickIncrease;
        private Action<int> m_funcOnClickDecrease;
        public GameObject FullStackMark;

        /// <summary>
        /// Throws FFException for any info that is not an ArmoryIconInfo. The selected count falls
        /// back to 0 because only the total count is passed on.
        /// </summary>
        public void InitWithIconInfo(IconInfo iconInfo)
        {
            // IIconHaving.IsIconFor 를 구현한것과 비슷한데.. 굳이 체크할 필요가 있나? 있으다
            if (!(iconInfo is ArmoryIconInfo))
            {
                throw new FFException($"IconInfo({typeof(IconInfo)}) is not {typeof(ArmoryIconInfo)}");
            }

            var info = (ArmoryIconInfo)iconInfo;
            InitWithColdGear(info.GetColdGearID(), info.GetCount());
        }
        /// <summary>
        /// Runs the base Init with the gear ID before setting upgrade, item and counts, so this is
        /// the path for a fresh or pooled icon.
        /// </summary>
        public void InitWithColdGear(ColdGearID cgID, int count, int selectedCount = 0)
        {
            Init(cgID.gearID);
            ColdGearID = cgID;
            SetUpgrade(cgID.upgrade);
            SetMCItemID(cgID.mcItemID);
            // SetColdGearCountText 이 SetActive 를 controll 하므로.
            SetColdGearCountText(count, selectedCount);
        }

        /// <summary>
        /// Only the increase callback is tied to the base click event here. The decrease callback
        /// is stored for OnPointerClickDecColdGearCount to call.
        /// </summary>
        public void SetupButtonListener(Action<int> funcOnClickIncrease, Action<int> funcOnClickDecrease)
        {
            PointerClickEvent.AddListener(OnPointerClickIncColdGearCount);
            m_funcOnClickIncrease = funcOnClickIncrease;

            m_funcOnClickDecrease = funcOnClickDecrease;
        }

        /// <summary>
        /// Unlike InitWithColdGear, this skips the base Init and only swaps the gear ID, so it
        /// refreshes an icon that is already set up.
        /// </summary>
        public void SetColdGear(ColdGearID cgID, int count, int selectedCount = 0)
        {
            ColdGearID = cgID;
            SetGearID(cgID.gearID);
            SetUpgrade(cgID.upgrade);
            SetMCItemID(cgID.mcItemID);
            // SetColdGearCountText 이 SetActive 를 controll 하므로.
            SetColdGearCountText(count, selectedCount);
        }

        // iconInfo 에 String 값으로 넣고 싶은데 count 가 변경될때 갱신되는 과정이 어렵다.
        protected void SetColdGearCountText(int count, int selectedCount)
        {
            SelectedCount = selectedCount;
            Count = count;

            // With 2 of 5 selected the text reads "2 / 5". With nothing selected, a count of 1
            // shows no text and any other count goes through FFInteger.FormattedStr.
            if (selectedCount > 0)
            {
                ColdGearCount.text = string.Format("{0} / {1}", selectedCount, count);
            }
            else
            {
                ColdGearCount.text = count == 1 ? string.Empty : FFInteger.FormattedStr(count);
            }

            // The full-stack mark appears once Count reaches GEAR_MAX_STACK_COUNT, but never while
            // a GearUpgradeMenu window is visible.
            var maxSlotCount = Contexts.GetConstant<int>("GEAR_MAX_STACK_COUNT");
            var isGearUpgradeUIVisible = UIBattle.Instance.IsWindowOfTypeVisible<GearUpgradeMenu>();
            FullStackMark.SetActive(Count >= maxSlotCount && isGearUpgradeUIVisible == false);

            ColdGearCountDecrease.SetActive(selectedCount > 0);
        }

        #region PointerEvent
        public void OnPointerClickIncColdGearCount(PointerEventData eventData)
        {
            // Does nothing if no increase callback was set.
            m_funcOnClickIncrease?.Invoke(Index);
        }

        public void OnPointerClickDecColdGearCount(PointerEventData eventData)
        {
            // Plays the click sound first, then fires the event listeners, then calls the owner's
            // callback.
            PlaySfx(ClickSfxID);
            PointerClickDecColdGearCountEvent.Invoke(eventData);
            m_funcOnClickDecrease?.Invoke(Index);
        }
        #endregion

        public override void CleanUp()
        {
            base.CleanUp();
            PointerClickDecColdGearCountEvent.RemoveAllListeners();
        }

        #region IIconHaving
        /// <summary>
        /// Returns true only when the info is armory info, its ID equals this icon's ID, the base
        /// class confirms it is showing that gear, upgrade and item, and both counts match. An
        /// ArmoryIconInfo fresh from Init reports 0 selected, so an icon with a selection will not
        /// match it.
        /// </summary>
        public bool IsIconFor(IconInfo iconInfo)
        {
            if (!(iconInfo is ArmoryIconInfo))
            {
                return false;
            }

            var armoryIconInfo = (ArmoryIconInfo)iconInfo;
            var armoryCgID = armoryIconInfo.GetColdGearID();
            if (!ColdGearID.Equals(armoryCgID))
            {
                return false;
            }

            if (!IsShowingGear(armoryCgID.gearID, armoryCgID.upgrade, armoryCgID.mcItemID))
            {
                return false;
            }

            if (armoryIconInfo.GetColdGearID().Equals(ColdGearID) == true
                && SelectedCount == armoryIconInfo.GetSelectedCount()
                && Count == armoryIconInfo.GetCount())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Throws FFException for any info that is not an ArmoryIconInfo. Otherwise it sets the New
        /// badge to 1 when the gear entity, found by the ID's string form, is flagged as newly
        /// added, and to 0 otherwise.
        /// </summary>
        public void UpdateBadgeForHaving(IconInfo iconInfo)
        {
            // IIconHaving.IsIconFor 를 구현한것과 비슷한데.. 굳이 체크할 필요가 있나? 있으다
            if (!(iconInfo is ArmoryIconInfo))
            {
                throw new FFException($"IconInfo({typeof(IconInfo)}) is not {typeof(ArmoryIconInfo)}");
            }

            var info = (ArmoryIconInfo)iconInfo;
            var cgEntity = Contexts.World.GetColdGearEntity((string)info.GetColdGearID());

            SetBadge(ViewType.New, cgEntity.IsWorldConfNewAdded() ? 1 : 0);
        }

        /// <summary>
        /// Queues this icon's ID only when its gear entity is still flagged as newly added.
        /// </summary>
        public void AddIDToBadgeList(BadgeIDsToTurnOff badgeIDsToTurnOff)
        {
            if (Contexts.World.GetColdGearEntity((string)ColdGearID).IsWorldConfNewAdded())
            {
                badgeIDsToTurnOff.cgIDs.Add(ColdGearID);
            }
        }
        #endregion
    }
}
