using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI.VillageLibrary
{
    /// <summary>
    /// The shelf of story books of one category: one cell per book ID, in the given order. Cells
    /// are kept and reused when the category changes; a tap on a cell is passed on as
    /// OpenStoryBookEvent.
    /// </summary>
    public class StoryBookCellGrid : MonoBehaviour
    {
        public RectTransform RectTransform;
        public GameObject StoryBookCellPrefab;

        public event EventHandler<OpenStoryBookEventArgs> OpenStoryBookEvent;

        private readonly List<StoryBookCell> _cells = new List<StoryBookCell>();

        public void SetAllStoryBookID(List<string> storyBookIDs)
        {
            for (int i = 0; i < storyBookIDs.Count; ++i)
            {
                if (_cells.Count <= i)
                {
                    var go = Instantiate(StoryBookCellPrefab, RectTransform != null ? RectTransform : transform);
                    var newCell = go.GetComponent<StoryBookCell>() ?? go.AddComponent<StoryBookCell>();
                    newCell.OpenStoryBookEvent += OnCellOpenStoryBookEvent;
                    _cells.Add(newCell);
                }
                _cells[i].gameObject.SetActive(true);
                _cells[i].Init(storyBookIDs[i]);
            }

            // Cells left over from a longer category are hidden.
            for (int i = storyBookIDs.Count; i < _cells.Count; ++i)
            {
                _cells[i].CleanUp();
                _cells[i].gameObject.SetActive(false);
            }
        }

        private void OnCellOpenStoryBookEvent(object sender, OpenStoryBookEventArgs args)
        {
            OpenStoryBookEvent?.Invoke(sender, args);
        }
    }
}
