/*
 * Keeps at most one CostPanel per cost kind: currencies are keyed by currency type and items by
 * item ID. SetCost and SetCostValu update the matching panel or instantiate a new one under this
 * transform. UnsetCost and UnsetCostValu remove the panel from the list and destroy it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UI;
using Valu = FF.Types.Valu;

namespace UI
{
    public class CostBoard : MonoBehaviour
    {
        public GameObject CostPanelPrefab;

        private readonly List<CostPanel> _costPanels = new List<CostPanel>();

        public void SetCost(CrnType crnType, long cost, bool flag = false)
        {
            // A currency cost is wrapped in a CRN ValuObj, so it shares the matching and update
            // path of SetCostValu.
            SetCostValu(Valu.ValuObj.CreateValuCRN(crnType, cost), flag);
        }

        public void SetCostValu(Valu.ValuObj valuObj, bool flag = false)
        {
            var costPanel = GetCostPanel(valuObj);

            // 기존에 패널이 없으면 신규 생성
            if (costPanel == null)
            {
                costPanel = Instantiate(CostPanelPrefab, transform, false).GetComponent<CostPanel>();
                _costPanels.Add(costPanel);
                costPanel.SetCostValu(valuObj, flag);
                return;
            }
            costPanel.SetCostValu(valuObj, flag);
        }

        public void UnsetCost(CrnType crnType)
        {
            // Only currency panels can match here; item panels are never removed by this overload.
            var costPanel = _costPanels.Where(item => item.CostValuObj.Category == Valu.Category.CRN && item.CostValuObj.CRN.Type == crnType).FirstOrDefault();

            if (costPanel == null)
                return;

            _costPanels.Remove(costPanel);
            Destroy(costPanel.gameObject);
        }

        public void UnsetCostValu(Valu.ValuObj valuObj)
        {
            var costPanel = GetCostPanel(valuObj);

            if (costPanel == null)
                return;

            _costPanels.Remove(costPanel);
            Destroy(costPanel.gameObject);
        }


        /// <summary>
        /// Matching needs the same category and the same key. A value of any other category never
        /// matches, so each SetCostValu with such a value adds another panel. For example,
        /// SetCost(gold, 100) and then SetCost(gold, 200) update one panel.
        /// </summary>
        private CostPanel GetCostPanel(Valu.ValuObj valuObj)
        {
            return _costPanels.Where(item => (valuObj.Category == Valu.Category.CRN && item.CostValuObj.Category == Valu.Category.CRN && item.CostValuObj.CRN.Type == valuObj.CRN.Type)
            || (valuObj.Category == Valu.Category.ITM && item.CostValuObj.Category == Valu.Category.ITM && item.CostValuObj.ITM.itemID == valuObj.ITM.itemID)).FirstOrDefault();
        }
    }
}
