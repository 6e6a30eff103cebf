/*
 * Debug window that lists one row for each timed-dungeon instance of DPS type, sorted by instance
 * id. Rows are rebuilt in place: a row whose instance is still listed is kept and reattached, a
 * new instance gets a fresh prefab, and rows for instances no longer listed are destroyed. A
 * rebuild is skipped when the reported game-opera hash matches the stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using FF.GameOpera.JsonObject;
using UnityEngine;

namespace UI.ContTest
{
    public class ContTestBattleIncident : ContTestWindowBase, IStartAnyGameOperaStateListener
    {
        public GameObject InstRows;
        private string _goHashLastList;

        protected override void Start()
        {
            base.Start();

            var listHash = Contexts.Start.GameOperaHashForNow;
            _goHashLastList = listHash;
            UpdateInstRows();
        }

        private void UpdateInstRows()
        {
            // The old children are captured before detaching, because after DetachChildren the
            // transform no longer lists them.
            var oldInstTf = InstRows.transform.Cast<Transform>().ToList();

            // 복사본으로 대체할 것이므로 일단 parent에서부터 분리
            InstRows.transform.DetachChildren();

            var coInstEList = Contexts.Start.GetGroup(StartMatcher.StartContOpenFeatInstKey).GetEntities()
                .ToList().FindAll(e => 
                    e.ContOpen.Feature == ContOpenFeat.GDTimedDgn && e.ContOpen.TDType == GameEnums.TimedDgnType.DPS);
            // Ordinal comparison gives a culture-independent order, and SetParent appends each
            // reattached row at the end, so rows follow this order.
            coInstEList.Sort((a, b) => string.CompareOrdinal(a.ContOpen.instID, b.ContOpen.instID));

            foreach (var coE in coInstEList)
            {
                var instTf = oldInstTf.Find(tf => tf.GetComponent<ContTestBattleIncidentInst>().InstID == coE.ContOpen.instID);

                if (instTf == null)
                {
                    Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Battle/IncidentInst")
                        .CreateInst(InstRows.transform)
                        .GetComponent<ContTestBattleIncidentInst>()
                        .SetupIncident(coE.ContOpen.instID);
                }
                else
                {
                    instTf.SetParent(InstRows.transform);
                    // A matched row is taken out of the old list, so only rows without a matching
                    // instance are left for destruction.
                    oldInstTf.Remove(instTf);
                }
            }

            // 삭제할 프리팹
            foreach (var instTf in oldInstTf)
            {
                Destroy(instTf.gameObject);
            }
        }

        public void OnStartAnyGameOperaState(StartEntity entity, string currHash)
        {
            if (_goHashLastList == currHash) return;
            
            UpdateInstRows();
        }
    }
}
