/*
 * Fills a popup with the relic set effects that apply to a group of member IDs. The world context
 * turns the IDs into set effect IDs. If there are none, an empty-state panel shows. Otherwise each
 * ID goes to a pre-placed panel, in order.
 */
using System.Linq;
using UI.RelicSetEffectInfoPopupComponent;
using UnityEngine;

namespace UI
{
    public class RelicSetEffectInfoPopup : T1MenuUI
    {
        public GameObject EmptySetEffectPanel;
        public System.Collections.Generic.List<SetEffectPanel> SetEffectPanels;

        /// <summary>
        /// The IDs go to panels by position. With 3 panels and 2 IDs, panels 0 and 1 show them and
        /// panel 2 is hidden. IDs beyond the panel count are not shown.
        /// </summary>
        public void Initialize(System.Collections.Generic.IEnumerable<int> memberEids)
        {
            var setEffectIDs = Contexts.World.GetRelicSetEffectIDs(memberEids);
            if (setEffectIDs.Count() == 0)
            {
                EmptySetEffectPanel.SetActive(true);
                SetEffectPanels.ForEach((item) =>
                    {
                        item.gameObject.SetActive(false);
                    });
            }
            else
            {
                EmptySetEffectPanel.SetActive(false);
                for (int index = 0; index < SetEffectPanels.Count; ++index)
                {
                    var setEffectPanel = SetEffectPanels[index];
                    if (index < setEffectIDs.Count())
                    {
                        var setID = setEffectIDs.ElementAt(index);
                        setEffectPanel.gameObject.SetActive(true);
                        setEffectPanel.SetSetID(setID);
                    }
                    else
                    {
                        setEffectPanel.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
