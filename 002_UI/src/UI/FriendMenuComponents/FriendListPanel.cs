/*
 * Base for panels that list friend rows taken from SPAPool and parented under ListPanel.
 * Subclasses implement UpdateList and build it from CreateRow and DeleteInvalidRows. Clicking a
 * row opens a user-info popup for that row's PlGaUID. When the popup reports a successful request
 * or unfriend, every row is cleared and UpdateList rebuilds the list. Rows go back to the pool
 * whenever the component is disabled.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Entitas;
using UI.Asset;
using UnityEngine;

namespace UI.FriendMenuComponents
{
    public abstract class FriendListPanel : MonoBehaviour
    {
        public GameObject ListPanel;
        
        public ObservableCollection<FriendRow> Rows = new ObservableCollection<FriendRow>();

        public abstract void UpdateList();

        protected FriendRow CreateRow()
        {
            var row = SPAPool.GetUI("ui_friend", "FriendListRow", ListPanel.transform);
            row.gameObject.SetActive(true);
            var friendRow = row.GetComponent<FriendRow>();
            // Routes this row's click to the panel's popup opener and records the row in Rows, so
            // CleanUp and DeleteInvalidRows can return it to the pool later.
            friendRow.RowClickedEvent += OnRowClickedEvent;
            Rows.Add(friendRow);
            return friendRow;
        }

        private void OnRowClickedEvent(object sender, RowClickedEventArgs args)
        {
            FF.UIOpener.OpenMenuUI("ui_friend", "FriendUserInfoPopup", go =>
            {
                var popup = go.GetComponent<UserInfoPopup>();
                popup.Init(args.PlGaUID);
                popup.RequestSuccessEvent += OnRequestSuccessEvent;
                popup.UnfriendSuccessEvent += OnUnfriendSuccessEvent;
            });
        }

        private void OnRequestSuccessEvent(object sender, EventArgs args)
        {
            // Clearing first means UpdateList starts from an empty Rows collection instead of
            // adding to stale rows.
            this.CleanUp();
            this.UpdateList();
        }

        private void OnUnfriendSuccessEvent(object sender, EventArgs args)
        {
            this.CleanUp();
            this.UpdateList();
        }

        protected void DeleteRow(FriendRow row)
        {
            // The row's own CleanUp runs before the pooled object is returned.
            row.CleanUp();
            var element = row.GetComponent<ObjectFromSPA>();
            SPAPool.Return(ref element);
        }

        protected void DeleteInvalidRows(System.Collections.Generic.IEnumerable<string> plGaUIDs)
        {
            // Walks backwards so that RemoveAt never shifts a row that has not been checked yet. A
            // row stays only if its PlGaUID is in plGaUIDs: rows A, B, C with ids [A, C] leave A
            // and C, and B goes back to the pool.
            for (var idx = Rows.Count - 1; idx >= 0; --idx)
            {
                var row = Rows[idx];
                if (plGaUIDs.Where(plGaUID => row.PlGaUID == plGaUID).Count() > 0)
                {
                    continue;
                }

                DeleteRow(row);
                Rows.RemoveAt(idx);
            }
        }

        private void OnDisable()
        {
            CleanUp();
        }

        public void CleanUp()
        {
            foreach (var row in Rows)
                DeleteRow(row);
            // Rows is cleared after the loop, because removing items inside a foreach over the
            // collection would throw.
            Rows.Clear();
        }
    }
}
