/*
 * Holds the sort controls: a dropdown of sort types built from AllSortType and a button that flips
 * between ascending and descending. A user change raises SortTypeChangedEvent or
 * SortOrderTypeChangedEvent only when the value actually changes. The WithoutNotify setters move
 * the controls to match an outside state without raising either event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Boutique
{
    [Serializable]
    public class SortTypeChangedEvent : UnityEngine.Events.UnityEvent<SortType>
    {

    }

    [Serializable]
    public class SortOrderTypeChangedEvent : UnityEngine.Events.UnityEvent<SortOrderType>
    {

    }

    public class SortMenu : MonoBehaviour
    {
        public int SortTypeIndex = 0;
        /// <summary>
        /// Dropdown options are added in AllSortType order, so SortTypeIndex is both the dropdown
        /// value and the list index.
        /// </summary>
        public SortType SortType => AllSortType[SortTypeIndex].Item1;
        public SortOrderType SortOrderType;

        [Serializable]
        public class SortTypeTuple
        {
            public SortType Item1;
            public string Item2;
        }

        public Dropdown SortTypeDropdown;
        public GameObject SortOrderAscendImage;
        public GameObject SortOrderDescendImage;

        [SerializeField] public List<SortTypeTuple> AllSortType;

        [SerializeField] public SortTypeChangedEvent SortTypeChangedEvent;
        [SerializeField] public SortOrderTypeChangedEvent SortOrderTypeChangedEvent;

        private void Awake()
        {
            SortOrderType = SortOrderType.Ascend;
            // Each option's label is the text service lookup for its tuple's Item2 key.
            SortTypeDropdown.AddOptions(AllSortType.Select(item => Contexts.Meta.TextService.Get(item.Item2)).ToList());
            SortTypeDropdown.SetValueWithoutNotify(SortTypeIndex);
        }

        public void SetSortTypeWithoutNotify(SortType sortType)
        {
            // A sort type missing from AllSortType is ignored and leaves the menu unchanged.
            var sortTypeIndex = AllSortType.FindIndex(item => item.Item1 == sortType);
            if (sortTypeIndex < 0)
            {
                return;
            }

            SortTypeDropdown.SetValueWithoutNotify(sortTypeIndex);
            SortTypeIndex = sortTypeIndex;
        }

        public void SetSortOrderTypeWithoutNotify(SortOrderType sortOrderType)
        {
            SortOrderAscendImage.SetActive(sortOrderType == SortOrderType.Ascend);
            SortOrderDescendImage.SetActive(sortOrderType == SortOrderType.Descend);
            SortOrderType = sortOrderType;
        }

        public void OnSortTypeChanged(int index)
        {
            SetSortTypeIndex(index);
        }

        private void SetSortTypeIndex(int sortTypeIndex)
        {
            // Selecting the current index again raises no event.
            if (SortTypeIndex == sortTypeIndex)
            {
                return;
            }

            SortTypeIndex = sortTypeIndex;
            OnSetSortType();
        }

        private void OnSetSortType()
        {
            SortTypeChangedEvent.Invoke(AllSortType[SortTypeIndex].Item1);
        }

        public void OnClickSortOrderButton()
        {
            // Always passes the opposite order, so the guard in SetSortOrderType never stops it.
            SetSortOrderType(SortOrderType == SortOrderType.Ascend ? SortOrderType.Descend : SortOrderType.Ascend);
        }

        private void SetSortOrderType(SortOrderType sortOrderType)
        {
            if (SortOrderType == sortOrderType)
            {
                return;
            }

            SortOrderType = sortOrderType;
            OnSetSortOrderType();
        }

        private void OnSetSortOrderType()
        {
            // Exactly one of the two arrow images is shown for the new order before listeners are
            // told.
            SortOrderAscendImage.SetActive(SortOrderType == SortOrderType.Ascend);
            SortOrderDescendImage.SetActive(SortOrderType == SortOrderType.Descend);
            SortOrderTypeChangedEvent.Invoke(SortOrderType);
        }

        public void OnClickSortTypeButtonEvent()
        {
            Controllers.AudioController.PlaySFX("UI_SELECT", false);
        }
    }
}
