/*
 * Drives the ranking panel, which switches between the main category list and one category's
 * sub-list. Start wires each category button's click to OnClickViewSubTabButton and maps the
 * buttons by the rankingID of their RankingMain row. It then queries top scores and passes each
 * matching top entry to its button. Buttons still left in the map get Init(null). A click checks
 * rankOpen, then OnChangedTab(false) either queries that ranking under a loading UI or reads
 * _rankerDic. After that it swaps the tabs and hands the list to SubTab.
 */
using System;
using System.Collections.Generic;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UI.ButtonComponents;
using UnityEngine;
using Utilities;

namespace UI.Village.Office
{
    /// <summary>
    /// 랭킹패널UI
    /// </summary>
    public class RankingTabPanel : MonoBehaviour
    {
        //랭킹 > 리스트
        public GameObject MainTab;
        //랭킹 > 서브리스트
        public SubListPanel SubTab;

        public List<GameObject> RankingCategoryButtons;
        
        /// <summary>
        /// Tracks which tab is active. OnChangedTab sets it and OnDestroy resets it to None.
        /// </summary>
        public ERankingType rankingType;
        
        /// <summary>
        /// Rank lists keyed by RankMainID. OnChangedTab reads an entry here in place of querying
        /// when one exists.
        /// </summary>
        private Dictionary<string, List<RankQueryRank.Rank>> _rankerDic = new Dictionary<string, List<RankQueryRank.Rank>>();
        
        //랭킹 > 리스트 -> 랭킹 > 서브리스트
        
        private void Start()
        {
            // Starts on the main tab, with the sub-list hidden.
            OnChangedTab(true);
            var list = Contexts.GameData.GetList<RankingMain>();
            var categoryDic = new Dictionary<string, RankingCategoryButton>();
            foreach (var go in RankingCategoryButtons)
            {
                var btn = go.GetComponent<BaseButton>();
                if (btn != null)
                {
                    var category = go.GetComponent<RankingCategoryButton>();
                    if (category==null) continue;
                    // Clears any listeners already on the button, so a click runs only the handler
                    // added here.
                    btn.onClick.RemoveAllListeners();
                    // category is declared inside the loop, so each lambda captures its own
                    // button.
                    btn.onClick.AddListener(() => OnClickViewSubTabButton(category));
                    var rankMain = list.Find((RankingMain item) => item.id == category.RankMainID);
                    // Keys by the table's rankingID, which is what the top-score response reports.
                    // Dictionary.Add throws if two buttons map to the same rankingID.
                    categoryDic.Add(rankMain.rankingID, category);
                }
            }

            Contexts.World.CallQueryRankTopScores(res =>
            {
                foreach (var topRank in res.ranks)
                {
                    var rankingId = topRank.rankingID;
                    if (categoryDic.ContainsKey(rankingId))
                    {
                        var category = categoryDic[rankingId];
                        var myRank = new RankQueryRank.Rank()
                        {
                            plGaUID = topRank.plGaUID,
                            score = topRank.score,
                            rank = topRank.rank,
                        };
                        category.Init(myRank);
                        // Removing a matched button keeps it from being reset by the Init(null)
                        // loop below.
                        categoryDic.Remove(rankingId);
                    }
                }

                Contexts.World.CallQueryRankOrders(resRO =>
                {
                    
                });
            });

            // Resets to the no-rank state every button whose rankingID is still in categoryDic
            // when this loop runs.
            var it = categoryDic.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.Init(null);
            }
        }
        
        public void OnChangedTab(bool main, RankingCategoryButton category = null)
        {
            // On the sub-list path the tabs are swapped only after the data is available. While
            // the query runs, the main tab stays visible.
            rankingType = (main) ? ERankingType.Main : ERankingType.SubList;
            if (rankingType == ERankingType.Main)
            {
                this.MainTab.SetActive(main); 
                SubTab.gameObject.SetActive(!main);
            }
            else
            {
                // The sub-list path needs a non-null category, since its RankMainID is read here.
                if (_rankerDic.ContainsKey(category.RankMainID)==false)
                {
                    // The same id string opens and closes the loading UI, pairing the two calls.
                    var id = "rank/queryRank";
                    // Make Loading
                    UIOpener.OpenLoadingUI(id);
                    Contexts.World.CallQueryRankScore(category.RankMainID, (res) =>
                    {
                        UIOpener.CloseLoadingUI(id);
                        this.MainTab.SetActive(main);
                        SubTab.gameObject.SetActive(!main);

                        if (!main)
                        {
                            SubTab.OpenSubListPanel(category, res.ranks);
                        }
                    });
                }
                else
                {
                    var myRank = _rankerDic[category.RankMainID];
                    // A cached entry that is null or empty shows the not-open toast and leaves the
                    // tabs unchanged.
                    if (myRank == null || myRank.Count<= 0)
                    {
                        UIOpener.OpenToastMessage("TOASTMSG_CONTENTS_NOT_OPEN");
                        return;
                    }
                    this.MainTab.SetActive(main); 
                    SubTab.gameObject.SetActive(!main);
                    
                    if (!main)
                    {
                        SubTab.OpenSubListPanel(category, myRank);
                    }
                }
            }
        }

        public void OnClickViewSubTabButton(RankingCategoryButton category)
        {
            var rankingMain = Contexts.GameData.Get<RankingMain>(category.RankMainID);
            // Closed rankings only show a toast, and the tab is not switched.
            if (rankingMain.rankOpen == false)
            {
                UIOpener.OpenToastMessage("TOASTMSG_CONTENTS_NOT_OPEN");
                
            }
            else
            {
                OnChangedTab(false, category); 
            }
           
        }

        private void OnDestroy()
        {
            // Clears state on destroy. Nothing here cancels a query still pending in OnChangedTab.
            rankingType = ERankingType.None;
            _rankerDic = null;
        }
    }
}
