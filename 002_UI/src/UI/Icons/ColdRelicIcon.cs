/*
 * Shows a stackable cold-relic entry with count text, selection controls and badges, built on
 * RelicIconBase. InitWithColdRelic runs the base Init first, and SetColdRelic and
 * SetColdRelicCountText assert that this has already happened. The count setter stores Count and
 * SelectedCount and switches the count text, the full-stack mark and the decrease control. Both
 * click callbacks receive Index, and the IIconHaving members match the icon against depot info and
 * drive the New badge from the relic entity's flag.
 */
using Entitas;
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
    public class ColdRelicIcon : RelicIconBase, IIconHaving
    {
        /// <summary>
        /// Listeners are fired by the decrease handler and are removed in CleanUp.
        /// </summary>
        public PointerClickEvent PointerClickDecColdRelicCountEvent;
        public Text ColdRelicCount;
        public GameObject ColdRelicCountDecrease;
        public ColdRelicID ColdRelicID { get; protected set; }
        public int SelectedCount { get; protected set; }
        public int Count { get; protected set; }
        /// <summary>
        /// Passed to both click callbacks to identify the entry.
        /// </summary>
        public int Index { get; set; }

        private Action<int> m_funcOnClickIncrease;
        private Action<int> m_funcOnClickDecrease;
        public GameObject FullStackMark;

        /// <summary>
        /// Throws FFException for any info that is not a DepotIconInfo. The selected count falls
        /// back to 0.
        /// </summary>
        public void InitWithIconInfo(IconInfo iconInfo)
        {
            // IIconHaving.IsIconFor 를 구현한것과 비슷한데.. 굳이 체크할 필요가 있나? 있으다
            if (!(iconInfo is DepotIconInfo))
            {
                throw new FFException($"IconInfo({typeof(IconInfo)}) is not {typeof(DepotIconInfo)}");
            }

            var info = (DepotIconInfo)iconInfo;
            InitWithColdRelic(info.GetColdRelicID(), info.GetCount());
        }
        public void InitWithColdRelic(ColdRelicID crID, int count, int selectedCount = 0)
        {
            // The base Init must run first, since the count setter below asserts that the icon is
            // initialized.
            Init(crID.relicID, null);
            ColdRelicID = crID;
            // SetColdRelicCountText 이 SetActive 를 controll 하므로.
            SetColdRelicCountText(count, selectedCount);
        }

        public void SetupButtonListener(Action<int> funcOnClickIncrease, Action<int> funcOnClickDecrease)
        {
            PointerClickEvent.AddListener(OnPointerClickIncColdRelicCount);
            m_funcOnClickIncrease = funcOnClickIncrease;
            m_funcOnClickDecrease = funcOnClickDecrease;
        }

        /// <summary>
        /// Refreshes an icon that is already set up; the assertion fails if InitWithColdRelic has
        /// not run yet.
        /// </summary>
        public void SetColdRelic(ColdRelicID crID, int count, int selectedCount = 0)
        {
            AssertInitialized();
            ColdRelicID = crID;
            SetTypeID(crID.relicID);
            // SetColdRelicCountText 이 SetActive 를 controll 하므로.
            SetColdRelicCountText(count, selectedCount);
        }

        protected void SetColdRelicCountText(int count, int selectedCount)
        {
            AssertInitialized();

            SelectedCount = selectedCount;
            Count = count;

            // With 3 of 7 selected the text reads "3 / 7". With nothing selected, a count of 1
            // shows no text and any other count goes through FFInteger.FormattedStr.
            if (selectedCount > 0)
            {
                ColdRelicCount.text = string.Format("{0} / {1}", selectedCount, count);
            }
            else
            {
                ColdRelicCount.text = count == 1 ? string.Empty : FFInteger.FormattedStr(count);
            }

            // The full-stack mark appears once Count reaches RELIC_MAX_STACK_COUNT, unless a
            // GearUpgradeMenu window is visible.
            var maxSlotCount = Contexts.GetConstant<int>("RELIC_MAX_STACK_COUNT");
            var isGearUpgradeMenuVisible = UIBattle.Instance.IsWindowOfTypeVisible<GearUpgradeMenu>();
            FullStackMark.SetActive(Count >= maxSlotCount && isGearUpgradeMenuVisible == false);

            ColdRelicCountDecrease.SetActive(selectedCount > 0);
        }

        #region PointerEvent
        /// <summary>
        /// Added to the base click event by SetupButtonListener; does nothing if no callback was
        /// set.
        /// </summary>
        private void OnPointerClickIncColdRelicCount(PointerEventData eventData)
        {
            m_funcOnClickIncrease?.Invoke(Index);
        }

        public void OnPointerClickDecColdRelicCount(PointerEventData eventData)
        {
            // Plays the click sound, then fires the event listeners, then calls the owner's
            // callback.
            PlaySfx(ClickSfxID);
            PointerClickDecColdRelicCountEvent.Invoke(eventData);
            m_funcOnClickDecrease?.Invoke(Index);
        }
        #endregion

        public override void CleanUp()
        {
            base.CleanUp();
            PointerClickDecColdRelicCountEvent.RemoveAllListeners();
        }

        #region IIconHaving
        /// <summary>
        /// Returns true only when the info is depot info, the relic IDs are equal, the base class
        /// is showing that relic, and both counts match. A DepotIconInfo fresh from Init reports 0
        /// selected.
        /// </summary>
        public bool IsIconFor(IconInfo iconInfo)
        {
            if (!(iconInfo is DepotIconInfo))
            {
                return false;
            }

            var depotIconInfo = (DepotIconInfo)iconInfo;
            var depotCrID = depotIconInfo.GetColdRelicID();
            if (!ColdRelicID.Equals(depotCrID))
            {
                return false;
            }

            if (!IsShowingRelic(depotCrID.relicID))
            {
                return false;
            }

            if (depotIconInfo.GetColdRelicID().Equals(ColdRelicID) == true
                && SelectedCount == depotIconInfo.GetSelectedCount()
                && Count == depotIconInfo.GetCount())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Throws FFException for any info that is not a DepotIconInfo. The New badge is 1 when the
        /// relic entity is flagged as newly added, and 0 otherwise.
        /// </summary>
        public void UpdateBadgeForHaving(IconInfo iconInfo)
        {
            if (!(iconInfo is DepotIconInfo))
            {
                throw new FFException($"IconInfo({typeof(IconInfo)}) is not {typeof(DepotIconInfo)}");
            }

            var info = (DepotIconInfo)iconInfo;
            var crEntity = Contexts.World.GetColdRelicEntity((string)info.GetColdRelicID());

            SetBadge(ViewType.New, crEntity.IsWorldConfNewAdded() ? 1 : 0);
        }

        /// <summary>
        /// Queues the ID only while its relic entity is still flagged as newly added.
        /// </summary>
        public void AddIDToBadgeList(BadgeIDsToTurnOff badgeIDsToTurnOff)
        {
            if (Contexts.World.GetColdRelicEntity((string)ColdRelicID).IsWorldConfNewAdded())
            {
                badgeIDsToTurnOff.crIDs.Add(ColdRelicID);
            }
        }
        #endregion
    }
}
