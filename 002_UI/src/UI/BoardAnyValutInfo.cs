/*
 * Manages the top bar's currency boards: one dedicated board each for gold, crystal and diamond,
 * plus a list of generic boards for any other type. ShowCommonValuBoard hides every board, then
 * for each requested type picks its board, moves it to the end of its sibling order and fills it
 * in. The on-screen order therefore follows the list order, except that diamond is always moved
 * last. ExecuteStart must run first, because each board caches its RectTransform in Initialize; it
 * then shows gold and diamond by default.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utilities;

namespace UI
{
    public class BoardAnyValutInfo : MonoBehaviour
    {
        [SerializeField] private BoardCommonValu m_kGoldBoard = null;
        [SerializeField] private BoardCommonValu m_kCrystalBoard = null;
        [SerializeField] private BoardCommonValu m_kDiamondBoard = null;

        /// <summary>
        /// Generic boards are handed out in list order to types without a dedicated board. The list
        /// must hold at least as many entries as such types in one request, or the index goes out
        /// of range.
        /// </summary>
        [SerializeField] private List<BoardCommonValu> m_listCommonValuBoards = null;

        /// <summary>
        /// Holds the exact list last passed to ShowCommonValuBoard, not a copy, so later changes
        /// the caller makes to that list show up here too.
        /// </summary>
        List<GameEnums.EValuBoardCurrencyType> m_listNowShowingValuTypes;

        public void ExecuteStart()
        {
            m_kGoldBoard.Initialize();
            m_kCrystalBoard.Initialize();
            m_kDiamondBoard.Initialize();

            for (int i = 0; i < m_listCommonValuBoards.Count; i++)
            {
                m_listCommonValuBoards[i].Initialize();
            }

            m_listNowShowingValuTypes = new List<GameEnums.EValuBoardCurrencyType>() { GameEnums.EValuBoardCurrencyType.GOLD, GameEnums.EValuBoardCurrencyType.DIAMOND };

            ShowCommonValuBoard(m_listNowShowingValuTypes);
        }

        public void ShowCommonValuBoard(List<GameEnums.EValuBoardCurrencyType> listValueTypes)
        {
            // Hides all boards first, so any board not named in the new list stays hidden.
            SetInactiveAllBoards();

            GameEnums.EValuBoardCurrencyType eTempValuType = GameEnums.EValuBoardCurrencyType.NONE;
            int nCountNumOfCommonValuBoard = 0;

            BoardCommonValu kCommonValValuBoard = null;
            bool bIsDiamondExist = false;

            for (int i = 0; i < listValueTypes.Count; ++i)
            {
                eTempValuType = listValueTypes[i];

                if (eTempValuType == GameEnums.EValuBoardCurrencyType.GOLD)
                {
                    kCommonValValuBoard = m_kGoldBoard;
                }
                else if (eTempValuType == GameEnums.EValuBoardCurrencyType.CRYSTAL)
                {
                    kCommonValValuBoard = m_kCrystalBoard;
                }
                else if (eTempValuType == GameEnums.EValuBoardCurrencyType.DIAMOND)
                {
                    bIsDiamondExist = true;
                    kCommonValValuBoard = m_kDiamondBoard;
                }
                else
                {
                    // The counter restarts on every call, so generic boards are reused from the
                    // first one each time.
                    kCommonValValuBoard = m_listCommonValuBoards[nCountNumOfCommonValuBoard];
                    nCountNumOfCommonValuBoard++;
                }

                // Moving each board to the end in turn makes the final order match the list. For
                // example, [GOLD, CRYSTAL] puts crystal after gold.
                kCommonValValuBoard.RectTransform.SetAsLastSibling();

                kCommonValValuBoard.UpdateBoardInfo(eTempValuType);
                // Assigned inside the loop, so an empty list leaves the previously shown types
                // recorded.
                m_listNowShowingValuTypes = listValueTypes;
            }

            // 다이아몬드는 언제나 맨제일 우선순위.       
            if (bIsDiamondExist)
                m_kDiamondBoard.RectTransform.SetAsLastSibling();
        }

        private void SetInactiveAllBoards()
        {
            m_kGoldBoard.gameObject.SetActive(false);
            m_kCrystalBoard.gameObject.SetActive(false);
            m_kDiamondBoard.gameObject.SetActive(false);

            for (int i = 0; i < m_listCommonValuBoards.Count; ++i)
            {
                m_listCommonValuBoards[i].gameObject.SetActive(false);
            }
        }

        public List<string> GetShowingValuType()
        {
            return null;
        }

        // 위와 이름 다르다.
        public List<GameEnums.EValuBoardCurrencyType> GetShowingValuTypes()
        {
            return m_listNowShowingValuTypes;
        }

        public bool IsActiveGoldBoard()
        {
            // Checks the recorded type list rather than whether the board object is active.
            return m_listNowShowingValuTypes.Contains(GameEnums.EValuBoardCurrencyType.GOLD);
        }

        public bool IsActiveCrystalBoard()
        {
            return m_listNowShowingValuTypes.Contains(GameEnums.EValuBoardCurrencyType.CRYSTAL);
        }

        [Serializable] public class ShowValuEvent : UnityEvent<List<string>> { }


        private void OnDestory()
        {
        }

        public void ShowCommonValuBoard(List<string> valuTypes)
        {
        }   
    }
}
