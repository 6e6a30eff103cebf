/*
 * Lists what decomposing the given units would return and forwards the confirm click through
 * DecomposeButtonClickedEvent. Init must be called before anything is shown, and OnDestroy
 * releases the grid's icons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using FF.Types.Valu;

namespace UI
{
    public class ConfirmUnitDecompositionPopup : T2MenuUI
    {
        private IEnumerable<int> _unitEids;
        public UnityEvent DecomposeButtonClickedEvent;

        [SerializeField]
        UI.IconGrids.ValuIconGrid m_kValuIconGrid = null;

        public void Init(IEnumerable<int> unitEids)
        {
            _unitEids = unitEids;

            // ToList materialises the unit IDs once for the query; _unitEids still holds the
            // caller's original enumerable.
            var valuObjs = Contexts.World.GetUnitDisassemRes(_unitEids.ToList());

            m_kValuIconGrid.Init(valuObjs);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
        public void OnClickDecomposeButton()
        {
            DecomposeButtonClickedEvent.Invoke();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The grid is cleaned up and its reference cleared, so it is not used after the popup
            // is destroyed.
            m_kValuIconGrid.CleanUp();
            m_kValuIconGrid = null;
        }
    }
}
