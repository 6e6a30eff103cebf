/*
 * A plan document lists time-windowed instances, each with a priority and a configuration.
 * GetGameOperaHashFor picks the opera hash to use at a given time from these instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENVOLIA.Backend.Plan
{
    [Serializable]
    public class PlanInst
    {
        public double stTimeT;
        public double edTimeT;
        public float priority;
        public PlanInstConf conf;
    }

    [Serializable]
    public class PlanInstConf
    {
        // Opera
        public string foHash;

        // Forced Update Configs
        public bool maint;
        public bool forceUp;
        public int cliVApl;
        public int cliVGoo;
        public int coupMaxMN2;

        /// <summary>
        /// -1 and 99999999 are the values kept when the JSON omits these fields.
        /// </summary>
        public PlanInstConf()
        {
            cliVApl = -1;
            cliVGoo = -1;
            coupMaxMN2 = 99999999;
        }
    };

    [Serializable]
    public class PlanDoc
    {
        public string planID;
        public List<PlanInst> insts;

        /// <summary>
        /// The window includes its start and excludes its end, and instances without a hash are
        /// skipped. For example, A[0,100) priority 1 and B[50,200) priority 2: time 60 gives B, 20
        /// gives A, 300 gives null.
        /// </summary>
        public string GetGameOperaHashFor(double gameTime)
        {
            string selHash = null;
            float selPriority = 0f;

            foreach (var pli in insts)
            {
                if (gameTime >= pli.stTimeT
                    && gameTime < pli.edTimeT
                    && !string.IsNullOrEmpty(pli.conf.foHash))
                {
                    // Strict comparison, so on equal priority the earlier instance in the list
                    // wins.
                    if (selHash == null || selPriority < pli.priority)
                    {
                        selHash = pli.conf.foHash;
                        selPriority = pli.priority;
                    }
                }
            }

            return selHash;
        }
    }
}
