/*
 * Shows the region synergies active for a party on a fixed set of panels. Init counts synergies
 * from the member ids and gets their active effects. It keeps only effects whose synergy id is a
 * Region id and fills the panels from the highest count down. Start points each panel's click
 * event at that panel's own popup handler.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Party
{
    public class RegionEffectBoard : MonoBehaviour
    {
        public List<RegionEffectPanel> RegionEffectPanels;

        void Start()
        {
            for (int i = 0; i < RegionEffectPanels.Count; i++)
            {
                var item = RegionEffectPanels[i];
                // Clearing first leaves each panel's ClickEvent with just its own handler.
                item.ClickEvent.RemoveAllListeners();
                item.ClickEvent.AddListener(item.OnClickRegionEffectPanel);
            }
        }
        
        public void Init(List<int> memberEids)
        {
            var gdRegions = Contexts.GameData.GetList<GameData.JsonObject.Region>();
            var regionCounts = Contexts.World.GetSynergyCountsFromUnitEids(memberEids);
            var fitEffects = Contexts.World.GetSynergyEffectsActiveFor(regionCounts).Where(item =>
            {
                return gdRegions.Exists(elem => elem.id.Equals(item.synergyID_s));
            }).ToList();
            fitEffects.Sort((x, y) => y.count_s.CompareTo(x.count_s));
            for (int i = 0; i < RegionEffectPanels.Count; i++)
            {
                var panel = RegionEffectPanels[i];
                panel.gameObject.SetActive(false);
                // Every panel is hidden first, then only the first fitEffects.Count are shown.
                // With 2 effects and 4 panels, panels 2 and 3 stay hidden.
                if (i < fitEffects.Count)
                {
                    var effectData = fitEffects[i];
                    panel.gameObject.SetActive(true);
                    panel.Init(effectData.synergyID_s, effectData.count_s);
                }
            }
        }

    }
}
