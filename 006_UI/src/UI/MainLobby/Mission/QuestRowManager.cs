/*
 * Builds and orders the quest rows for one mission tab. Init stores the tab type and starts the
 * point board. UpdateQuestRows then creates or reuses a row for each quest instance that belongs
 * to the tab and is unlocked, and UpdateQuestRowOrder sorts the rows under the list panel by
 * state. Each row's state and count events call back into the reorder, so the list stays sorted as
 * quests progress. The receive-all button sends every done quest in the tab to the server in one
 * call and applies the result to the world.
 */
using System;
using System.Linq;
using FF;
using FF.GameOpera.JsonObject;
using FF.Param;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using System.Collections.Generic;
using UnityEngine;
using Asmt = GameData.JsonObject.Asmt;

namespace UI.MainLobby.Mission
{
    public class QuestRowManager : MonoBehaviour
    {
        public string Type;
        public QuestPointBoard QuestPointBoard;
        public GameObject ListPanel;
        private List<QuestRow> _questRows;
        public void Init(string type)
        {
            Type = type;
            // The list must exist before UpdateQuestRows runs, because that method indexes into
            // it.
            _questRows = new List<QuestRow>();
            QuestPointBoard.Init(Type);
            UpdateQuestRows();
            UpdateQuestRowOrder();
        }

        public void CleanUp()
        {
            Type = string.Empty;
            m_kReserveRewardEffectRow = null;
            QuestPointBoard.CleanUp();
            // ClearQuestRows sets the list to null, so Init must run again before rows are
            // updated.
            ClearQuestRows();
        }

        void OnAsmtStateChangedEvent(object sender, EventArgs args)
        {
            UpdateQuestRowOrder();
        }
        void OnAsmtCountChangedEvent(object sender, EventArgs args)
        {
            UpdateQuestRowOrder();
        }

        private void ClearQuestRows()
        {
            if (_questRows != null)
            {
                foreach (var questRow in _questRows)
                {
                    questRow.CleanUp();
                    // Each row is unsubscribed through CleanUp before its game object is
                    // destroyed.
                    Destroy(questRow.gameObject);
                }
            }
            _questRows = null;
        }
        public void UpdateQuestRows()
        {
            var qrPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_pub", "QuestRow");

            var coInsts = Contexts.World.worldQuestInsts.coInstsArr;

            // Rows beyond the instance count are cleaned and dropped here, and the trim after the
            // main loop removes rows left over by tab and unlock filtering.
            for (int i = _questRows.Count - 1; i >= 0; i--)
            {
                if (i >= coInsts.Count)
                {
                    _questRows[i].CleanUp();
                    _questRows.RemoveAt(i);
                }
            }


            int rowIndex = 0;
            for (int i = 0; i < coInsts.Count; ++i)
            {
                var coInst = coInsts[i];
                var dAsmt = Contexts.GameData.Get<Asmt>(coInst.oContOpen.cmTypeID);
                // Instances of another tab are skipped and do not advance rowIndex, so the rows
                // that are shown stay contiguous.
                if (dAsmt.tab.Equals(Type) == false)
                {
                    continue;
                }

                // Only the first required unlock ID is checked, and a quest whose unlock is not
                // yet open gets no row.
                if (dAsmt.reqUnlockIDs != null && dAsmt.reqUnlockIDs.Count > 0)
                {
                    var reqUnlockID = dAsmt.reqUnlockIDs.FirstOrDefault();
                    if (Contexts.World.IsUnlocked(reqUnlockID) == false)
                    {
                        continue;
                    }
                }

                QuestRow questRow;
                // An existing row at the next row index is reused and cleaned first, so its old
                // listeners and icon go before Init.
                if (rowIndex < _questRows.Count)
                {
                    questRow = _questRows[rowIndex];
                    questRow.CleanUp();
                }
                else
                {
                    questRow = qrPrefab.CreateInst(ListPanel.transform, false).GetComponent<QuestRow>();
                    _questRows.Add(questRow);
                }
                questRow.Init(coInst, OnReserveEffectLayerRow);
                // These handlers are added after Init because Init replaces the state event. A
                // reused row was cleaned first, which emptied both events, so handlers do not pile
                // up across repeated updates.
                questRow.AsmtStateChangedEvent += OnAsmtStateChangedEvent;
                questRow.AsmtCountChangedEvent += OnAsmtCountChangedEvent;
                rowIndex++;
            }

            // Rows past the last one filled in this pass are cleaned and removed from the list.
            for (int i = _questRows.Count - 1; i >= rowIndex; i--)
            {
                _questRows[i].CleanUp();
                _questRows.RemoveAt(i);
            }
        }

        public void UpdateQuestRowOrder()
        {
            // Every row is first moved to the front, so rows whose state is none, which belong to
            // no group below, stay ahead of the sorted rows.
            foreach (var questRow in _questRows)
            {
                questRow.transform.SetAsFirstSibling();
            }

            var clearQuestRow = new List<QuestRow>();
            var animQuestRow = new List<QuestRow>();
            var ongoingQuestRow = new List<QuestRow>();
            var finishQuestRow = new List<QuestRow>();
            var lockQuestRow = new List<QuestRow>();
            
            // Doing rows are split by doingQuest, so rows with a count above zero form their own
            // group ahead of doing rows still at zero.
            foreach (var questRow in _questRows)
            {
                switch (questRow.CurrAsmtState)
                {
                    case AsmtState.doing:
                        if (questRow.doingQuest) animQuestRow.Add(questRow);
                        else ongoingQuestRow.Add(questRow);
                        break;
                    case AsmtState.done:
                        clearQuestRow.Add(questRow);
                        break;
                    case AsmtState.finish:
                        finishQuestRow.Add(questRow);
                        break;
                    case AsmtState.locked:
                        lockQuestRow.Add(questRow);
                        break;
                }
            }

            clearQuestRow = clearQuestRow.OrderBy(row => row.id).ToList();
            animQuestRow = animQuestRow.OrderBy(row => row.id).ToList();
            ongoingQuestRow = ongoingQuestRow.OrderBy(row => row.id).ToList();
            finishQuestRow = finishQuestRow.OrderBy(row => row.id).ToList();
            lockQuestRow = lockQuestRow.OrderBy(row => row.id).ToList();
            
            // Appending each group to the end gives the final order of done, doing with progress,
            // doing at zero, finished, and locked, with each group sorted by id. For example, done
            // rows with ids b and a end up as a then b, before any doing row.
            foreach (var questRow in clearQuestRow)
            {
                questRow.transform.SetAsLastSibling();
            }
            foreach (var questRow in animQuestRow)
            {
                questRow.transform.SetAsLastSibling();
            }
            foreach (var questRow in ongoingQuestRow)
            {
                questRow.transform.SetAsLastSibling();
            }
            foreach (var questRow in finishQuestRow)
            {
                questRow.transform.SetAsLastSibling();
            }
            foreach (var questRow in lockQuestRow)
            {
                questRow.transform.SetAsLastSibling();
            }
        }

        private QuestRow m_kReserveRewardEffectRow;
        void OnReserveEffectLayerRow(QuestRow kRow)
        {
            // Only the most recent row to claim a reward is kept, and CleanUp clears it.
            m_kReserveRewardEffectRow = kRow;
        }

        public void PlayRewardEffect(int nPointAmount)
        {
        }

        public void OnClickReceiveAllButton()
        {
            // The open IDs come from all quest instances of this tab whose entity state is done,
            // whether or not a row is shown for them.
            var openIDs = GetClearedOpenIDs();

            UIOpener.OpenLoadingUI("asmt/finishQuestsInTabV2", true);
            AsmtFinishQuestsInTabV2 param = new AsmtFinishQuestsInTabV2 { openIDs = openIDs };
            
            // The loading UI is closed in the callback whatever the result. On success, the world
            // changes are applied and this tab's quest point entity gets the returned points.
            Contexts.Start.Server.CallSeqNoAPI("asmt/finishQuestsInTabV2", param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("asmt/finishQuestsInTabV2");
                var res = l3FuncRes.FuncResFromL3Res<FF.Res.AsmtFinishQuestsInTabV2>();
                if (res.IsOK)
                {
                    Contexts.World.ApplyChanges(res);
                    Contexts.World.GetCOQuestPointEntity(Type).ReplaceWorldContOpenQuestPoint(res.questPoint);
                }
            });
        }

        private List<string> GetClearedOpenIDs()
        {
            return Contexts.World.worldQuestInsts.coInstsArr
                .Where(coInst =>
                {
                    if (Contexts.GameData.Get<Asmt>(coInst.oContOpen.cmTypeID).tab.Equals(Type))
                    {
                        var coInstE = Contexts.World.GetCOInstEntity(coInst.openID);
                        var asmtState = coInstE.hasWorldContOpenAsmtState ? coInstE.worldContOpenAsmtState : null;
                        return (asmtState?.AsmtState ?? AsmtState.none) == AsmtState.done;
                    }
                    return false;
                })
                .Select(coInst => coInst.openID)
                .ToList();
        }
    }
}
