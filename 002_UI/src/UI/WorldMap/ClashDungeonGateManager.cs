/*
 * Mirrors AssaultDungeonGateManager for clash gates, using the same FIELDAVOID timed-dungeon
 * filter, so both managers show gates for the same instances. Start hands every gate the
 * ExpectationMapManager on this object. UpdateClashDungeonGates hides every gate, then shows and
 * initialises the first gate matching the RoomAssaultClash region of each Active instance,
 * skipping instances without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FF;
using GameData.JsonObject;
using FF.GameOpera.JsonObject;

namespace UI.WorldMap {
    public class ClashDungeonGateManager : MonoBehaviour {
        public List<ClashDungeonGate> ClashDungeonGates;

        void Start() {
            var mapMgr = GetComponent<ExpectationMapManager>();
            ClashDungeonGates.ForEach(gate => gate.Manager = mapMgr);
        }

        /// <summary>
        /// Returns the first gate in list order whose own object is active, or null.
        /// </summary>
        public ClashDungeonGate GetActiveDungeonGate() {
            return ClashDungeonGates
                .Where(item => item.gameObject.activeSelf)
                .FirstOrDefault();
        }

        public void UpdateClashDungeonGates() {
            var contOpens = Contexts.Start.GetGroup(StartMatcher.StartContOpenFeatInstKey).GetEntities().ToList()
                .FindAll(e => e.ContOpen.Feature == ContOpenFeat.GDTimedDgn && e.ContOpen.TDType == GameEnums.TimedDgnType.FIELDAVOID);
            contOpens.Sort((a, b) => {
                // The ordinal sort fixes the processing order; when two instances share a region,
                // the one that sorts later wins the gate.
                return String.CompareOrdinal(a.ContOpen.instID, b.ContOpen.instID);
            });

            // Hiding all gates first means a gate whose instance expired or vanished stays hidden
            // after the refresh.
            ClashDungeonGates.ForEach(item => item.gameObject.SetActive(false));
            foreach (var contOpen in contOpens) {
                var co = contOpen.ContOpen;
                var gdRAC = Contexts.GameData.Get<RoomAssaultClash>(co.cmTypeID);
                var gate = ClashDungeonGates
                    .Where(item => item.Region == gdRAC.Region)
                    .FirstOrDefault();
                if (gate == null) {
                    continue;
                }

                var startContOpenTimeState = contOpen.startContOpenTimeState;
                var openID = FF.GameOpera.JsonObject.ContOpenBase.OpenIDFor(co.Feature, co.instID, startContOpenTimeState.LoopIdx);
                if (startContOpenTimeState.TimeState != global::Start.ContOpen.TimeState.Active) {
                    continue;
                }

                gate.gameObject.SetActive(true);
                gate.Init(co.instID);
            }
	    }
    }
}
