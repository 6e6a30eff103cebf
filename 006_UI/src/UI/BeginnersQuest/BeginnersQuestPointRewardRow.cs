/*
 * Shows one reward step: its localized step label and that step's rewards as cards in the grid,
 * which is reset before the cards are added.
 */
using FF.Types.Valu;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.BeginnersQuest
{
    public class BeginnersQuestPointRewardRow : MonoBehaviour
    {
        public Text StepText;
        public ValuCardGrid ValuCardGrid;
        
        public void Init(int step, List<ValuObj> valuObjs)
        {
            StepText.text = Contexts.Meta.TextService.Get("BEGINNERS_QUEST_STEP_FORMAT", step);
            ValuCardGrid.Init();
            ValuCardGrid.Add(valuObjs);
        }
    }
}
