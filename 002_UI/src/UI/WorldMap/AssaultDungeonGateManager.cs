/*
 * Picks which assault gates are visible. Start gives every gate the ExpectationMapManager on the
 * same object. UpdateAssaultDungeonGates hides all gates and gathers the timed-dungeon
 * content-open entities of FIELDAVOID type. For each one in the Active time state, it shows and
 * initialises the first gate whose Region matches the region of its RoomAssaultClash game data;
 * instances with no matching gate are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FF;
using GameData.JsonObject;
using FF.GameOpera.JsonObject;

namespace UI.WorldMap {
    public class AssaultDungeonGateManager : MonoBehaviour {
        public List<AssaultDungeonGate> AssaultDungeonGates;

        void Start() {
            var mapMgr = GetComponent<ExpectationMapManager>();
            AssaultDungeonGates.ForEach(gate => gate.Manager = mapMgr);
        }

        /// <summary>
        /// Returns the first gate in list order whose own object is active, or null when none is.
        /// </summary>
        public AssaultDungeonGate GetActiveDungeonGate() {
            return AssaultDungeonGates
                .Where(item => item.gameObject.activeSelf)
                .FirstOrDefault();
        }

        public void UpdateAssaultDungeonGates() {
            var contOpens = Contexts.Start.GetGroup(StartMatcher.StartContOpenFeatInstKey)
                .GetEntities().ToList()
                .FindAll(e => e.ContOpen.Feature == ContOpenFeat.GDTimedDgn && e.ContOpen.TDType == GameEnums.TimedDgnType.FIELDAVOID);
            // Ordinal order makes the loop deterministic; when two instances share a region, the
            // later one, e.g. "a2" after "a10", re-initialises the same gate.
            contOpens.Sort((a, b) => {
                return String.CompareOrdinal(a.ContOpen.instID, b.ContOpen.instID);
            });

            AssaultDungeonGates.ForEach(item => item.gameObject.SetActive(false));
            foreach (var contOpen in contOpens) {
                var co = contOpen.ContOpen;
                var gdRAC = Contexts.GameData.Get<RoomAssaultClash>(co.cmTypeID);
                var gate = AssaultDungeonGates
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
