/*
 * Builds and maintains the list of achievement rows for one assessment type under ListPanel. Init
 * creates one AchievementRow per achievement group of that type from a prefab chosen by the type,
 * subscribes to each row's state-change event and orders the rows. On each event, rows that are no
 * longer doing, done or finish are destroyed and the rest are reordered. OnClickReceiveAllButton
 * claims every qualifying next step in one server call, advancing reward numbers locally first and
 * restoring them if the call fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Param;
using static GameData.AsmtHelper;
using GameData.JsonObject;
using FENVOLIA.Backend;
using Meta;
using UnityEngine;

using FF;
using FF.Backend;

namespace UI.MainLobby.Mission
{
    public class AchievementRowManager : MonoBehaviour
    {
        public GameObject ListPanel;
        
        private GameEnums.AsmtType _achiAsmtType;

        private List<AchievementRow> _achievementRows;

        // -------------------------------------------------------------------
        // Public Interface

        public void Init(GameEnums.AsmtType asmtType)
        {
            _achiAsmtType = asmtType;
            // The list exists only between Init and CleanUp. UpdateAchieveRows and the reordering
            // use it unchecked, so they need Init first.
            _achievementRows = new List<AchievementRow>();

            UpdateAchieveRows();
            UpdateAchievementRowOrder();
        }

        public void CleanUp()
        {
            ClearAchievementRows();
        }

        // -------------------------------------------------------------------

        void ClearAchievementRows()
        {
            if (_achievementRows != null)
            {
                foreach (var row in _achievementRows)
                {
                    row.CleanUp();
                    Destroy(row.gameObject);
                }
            }
            
            // Nulled rather than cleared, so the manager must go through Init again before rows
            // are rebuilt.
            _achievementRows = null;
        }
        
        // -------------------------------------------------------------------
        
        public void UpdateAchieveRows()
        {
            PrefabAsset asset = null;
            
            // Type E and type B each use their own row prefab; every other type uses the default
            // one.
            if (_achiAsmtType == GameEnums.AsmtType.E)
            {
                asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_event","FreshmanRepresentEventRow");
            }
            else if (_achiAsmtType == GameEnums.AsmtType.B)
            {
                asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_pub","AchievementRow_02");
            }
            else
            {
                asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_pub","AchievementRow");
            }
            
            // Every group of this type gets a row, whatever its current state.
            foreach (var kGroup in Contexts.GameData.AsmtHelper.AchieveGroups)
            {
                if (kGroup.type == _achiAsmtType)
                {
                    var achiCompE = Contexts.World.GetAchieveCompleteEntity(kGroup.groupID);
                    // Brought up to date before the row's Init reads it, so the first draw shows
                    // the current state.
                    Contexts.World.UpdateAchievementState(achiCompE);
                    
                    var achievementRow = asset
                        .CreateInst(ListPanel.transform)
                        .GetComponent<AchievementRow>();
                    
                    _achievementRows.Add(achievementRow);
                    achievementRow.Init(achiCompE);
                    achievementRow.AsmtStateChangedEvent += OnAsmtStateChangedEvent;
                }
            }
        }

        private void OnAsmtStateChangedEvent(object sender, EventArgs args)
        {
            // Walks backwards so that RemoveAt does not shift rows still to be visited. Rows
            // created for locked or next groups survive until the first event from any row, which
            // then removes them.
            for (int i = _achievementRows.Count - 1; i >= 0; i--)
            {
                var row = _achievementRows[i];
                if (row.CurrAsmtState != GameEnums.AsmtState.doing &&
                    row.CurrAsmtState != GameEnums.AsmtState.done   && 
                    row.CurrAsmtState != GameEnums.AsmtState.finish)
                {
                    // CleanUp also replaces the row's event handlers, so a destroyed row cannot
                    // call back.
                    row.CleanUp();
                    Destroy(row.gameObject);
                    _achievementRows.RemoveAt(i);
                }
            }

            UpdateAchievementRowOrder();
        }
        
        // -------------------------------------------------------------------
        
        public void UpdateAchievementRowOrder()
        {
            var achievementRows = _achievementRows;
            
            // Type E sorts by sortOrder only. Moving rows to the front in descending order leaves
            // them ascending: sortOrders 3, 2, 1 are moved in that order and end as 1, 2, 3.
            if (_achiAsmtType == GameEnums.AsmtType.E)
            {
                achievementRows = achievementRows.OrderByDescending(row => row.sortOrder).ToList();
                
                foreach (var row in achievementRows)
                {
                    row.transform.SetAsFirstSibling();
                }

                return;
            }
            
            // All rows are first moved ahead of ListPanel's other children. The bucket loops below
            // then move bucketed rows to the end, so a row in no bucket, such as one in the next
            // state, is left at the front.
            foreach (var row in achievementRows)
            {
                row.transform.SetAsFirstSibling();
            }
            
            // The resulting order is done, doing with progress, doing without progress, finish,
            // then locked, each ascending by sortOrder. OrderBy is stable, so rows with equal
            // sortOrders keep their list order.
            var achievedRows1 = new List<AchievementRow>();
            var achievedRows2 = new List<AchievementRow>();
            var achievedRows3 = new List<AchievementRow>();
            var achievedRows4 = new List<AchievementRow>();
            var achievedRows5 = new List<AchievementRow>();
            foreach (var row in achievementRows)
            {
                switch (row.CurrAsmtState)
                {
                    case GameEnums.AsmtState.doing:
                        if (row.doingAchieve)
                        {
                            achievedRows2.Add(row);
                        }
                        else
                        {
                            achievedRows3.Add(row);
                        }
                        break;
                    case GameEnums.AsmtState.done :
                        achievedRows1.Add(row);
                        break;
                    case GameEnums.AsmtState.finish :
                        achievedRows4.Add(row);
                        break;
                    case GameEnums.AsmtState.locked :
                        achievedRows5.Add(row);
                        break;
                }
            }
            
            achievedRows1 = achievedRows1.OrderBy(row => row.sortOrder).ToList();
            achievedRows2 = achievedRows2.OrderBy(row => row.sortOrder).ToList();
            achievedRows3 = achievedRows3.OrderBy(row => row.sortOrder).ToList();
            achievedRows4 = achievedRows4.OrderBy(row => row.sortOrder).ToList();
            achievedRows5 = achievedRows5.OrderBy(row => row.sortOrder).ToList();
            
            foreach (var row in achievedRows1)
            {
                row.transform.SetAsLastSibling();
            }
            foreach (var row in achievedRows2)
            {
                row.transform.SetAsLastSibling();
            }
            foreach (var row in achievedRows3)
            {
                row.transform.SetAsLastSibling();
            }
            foreach (var row in achievedRows4)
            {
                row.transform.SetAsLastSibling();
            }
            foreach (var row in achievedRows5)
            {
                row.transform.SetAsLastSibling();
            }
        }

        /// <summary>
        /// Collects the groups whose next step exists, belongs to this manager's type (checked on
        /// the step, not the group), passes its world-state condition, and whose group is unlocked.
        /// </summary>
        List<string> GetClearedGroupIDs()
        {
            List<AchiGroup> achieveGroups = Contexts.GameData.AsmtHelper.AchieveGroups;

            var groupIDs = new List<string>();
            
            foreach (var group in achieveGroups)
            {
                var achiCompE = Contexts.World.GetAchieveCompleteEntity(group.groupID);
                var rewardNo  = achiCompE.worldAchieveLastRewardNo.Value + 1;
                var asmtID    = $"{group.groupID}_{rewardNo}";

                var asmtData = Contexts.GameData.Get<Asmt>(asmtID);

                if (asmtData != null &&
                    asmtData.Type == _achiAsmtType &&
                    Contexts.World.CheckWSCond(asmtData.Mission.obj.cond)  &&
                    Contexts.World.IsAchieveGroupUnlocked(group.groupID))
                {
                    groupIDs.Add(group.groupID);
                }
            }

            return groupIDs;
        }

        // -------------------------------------------------------------------

        public void OnClickReceiveAllButton()
        {
            var asmtIDs = new List<string>();
            var restoreRewardNos = new List<Action>();
            
            foreach (var groupID in GetClearedGroupIDs())
            {
                var achiCompE = Contexts.World.GetAchieveCompleteEntity(groupID);
                var rewardNo = achiCompE.worldAchieveLastRewardNo.Value + 1;
                asmtIDs.Add($"{groupID}_{rewardNo}");
                
                // The reward number is advanced locally before the server responds, and the change
                // is undone when res.IsOK is false, its state too (UpdateAchievementState keeps a
                // finish state that it set meanwhile).
                var prevRewardNo = achiCompE.worldAchieveLastRewardNo.Value;
                var prev = achiCompE.worldAchieveAsmtState;
                // Copied into locals at this point, so the closure restores the values from before
                // this claim.
                var (prevState, prevCurrCnt, prevMaxCnt) = (prev.AsmtState, prev.CurrCnt, prev.MaxCnt);
                restoreRewardNos.Add(() =>
                {
                    achiCompE.ReplaceWorldAchieveLastRewardNo(prevRewardNo);
                    achiCompE.ReplaceWorldAchieveAsmtState(prevState, prevCurrCnt, prevMaxCnt);
                });
                achiCompE.ReplaceWorldAchieveLastRewardNo(rewardNo);
            }
            
            // Keyed by the API path; the same key closes it in the response callback on both
            // success and failure.
            UIOpener.OpenLoadingUI("asmt/finishAchieves", true);
            
            var param = new AsmtFinishAchieves()
            {
                asmtIDs = asmtIDs
            };
            
            // One request carries every step ID, so on this side the claims either all apply or
            // are all rolled back together.
            Contexts.Start.Server.CallSeqNoAPI("asmt/finishAchieves", param,
                (l3FuncRes) =>
                {
                    UIOpener.CloseLoadingUI("asmt/finishAchieves");
                    
                    var res = FuncHelper.FuncResFromL3Res<FF.Res.AsmtFinishAchieves>(l3FuncRes);

                    if (res.IsOK == true)
                    {
                        // On success the server result is applied to the world, and all added
                        // rewards are shown in one popup.
                        Contexts.World.ApplyChanges(res);

                        UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                    }
                    else
                    {
                        // Each group gets back its previous reward number and state from its
                        // snapshot.
                        foreach (var restore in restoreRewardNos)
                        {
                            restore();
                        }
                    }
                }, null
            );
        }
    }
}
