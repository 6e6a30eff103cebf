/*
 * Weekly reward popup: Init puts the cleared stage into the step text and shows the final value
 * objects of the granted results in an icon grid. The back button does nothing, and OnDestroy
 * releases the grid.
 */
using System.Linq;
using FF.Res;
using UI.IconGrids;
using UnityEngine;
using UnityEngine.UI;

using FF;
using ValuObj = FF.Types.Valu.ValuObj;

namespace UI
{
    /// <summary>
    /// 보상 획득 팝업
    /// </summary>
    public class NightmareDungeonWeeklyReward : T2MenuUI
    {
        public Text Step;

        [SerializeField] private ValuIconGrid m_kValuIconGrid;

        public void Init(int stage, System.Collections.Generic.List<AddValuResult> a_listValuObjs)
        {
            Step.text = Contexts.Meta.TextService.Get("POPUP_NIGHTMARE_WEEKREWARD_CLEAR_STEP", stage);

            // Only each result's FinalValuObj is displayed.
            var valuObjs = a_listValuObjs.Select(result => result.FinalValuObj).ToList();
            
            m_kValuIconGrid.Init(valuObjs);
            
        }

        public override void OnAndroidBackButton()
        {
            // 팝업을 닫도록 허용하면 안 됨
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_kValuIconGrid.CleanUp();

            m_kValuIconGrid = null;
        }
    }
}
