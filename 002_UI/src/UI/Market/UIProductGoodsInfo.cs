/*
 * Fills a slot with pooled reward icons for a list of rewards. The icons go back to the pool
 * whenever the list is set again or the object is destroyed, so they never pile up across
 * refreshes.
 */
using System.Collections.Generic;
using FF;
using FF.Types.Valu;
using UI.Icons;
using UnityEngine;
using Utilities;

namespace UI.Market
{
    /// <summary>
    /// The goods list of a market item: one icon per reward of the shop product, each opening the
    /// reward's info when tapped.
    /// </summary>
    public class UIProductGoodsInfo : MonoBehaviour
    {
        public Transform IconSlot;

        private readonly List<Icon> _icons = new List<Icon>();
        private string _openInstID;

        public void Initialize()
        {
            _icons.ForEach(icon => { GameObjectPool<string, Icon>.Return(icon); });
            _icons.Clear();
            _openInstID = null;
        }

        public void SetGoodsInfo(List<ValuObj> arrValus, string openInstID)
        {
            // Old icons are returned first; a null list leaves the slot empty but still stores
            // openInstID.
            Initialize();
            _openInstID = openInstID;
            if (arrValus == null)
            {
                return;
            }

            foreach (var valu in arrValus)
            {
                // Falls back to this object's own transform when IconSlot is unset.
                var icon = IconPool.Instance.Get(valu, IconSlot != null ? IconSlot : transform);
                icon.gameObject.SetActive(true);
                icon.TouchPanel.SetActive(true);
                // Each listener captures its own valu, so a tap shows the reward that was tapped.
                icon.PointerClickEvent.AddListener(ev => UIOpener.OpenInfoTooltipOrPopup(ev, valu));
                _icons.Add(icon);
            }
        }

        private void OnDestroy()
        {
            Initialize();
        }
    }
}
