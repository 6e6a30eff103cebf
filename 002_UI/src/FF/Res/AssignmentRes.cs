/*
 * Serializable response classes for the quest calls, named like the request classes in FF.Param.
 * Three of them return the updated ContOpen.QuestPoint, the refresh also reports whether it
 * happened, and the reward call returns a list of AddValuResult entries.
 */
using System;
using FF;
using UnityEngine;
using System.Collections.Generic;
using FF.Types;

namespace FF.Res
{
    [System.Serializable]
    public class AsmtRefreshQuestV2 : FuncResBase
    {
        public bool refreshed;
        public ContOpen.QuestPoint questPoint;
    }

    /// <summary>
    /// Derives from FuncResWithAddValuRes instead of FuncResBase, so finishing a quest also carries
    /// that base's added-value results.
    /// </summary>
    [System.Serializable]
    public class AsmtFinishQuestV2 : FuncResWithAddValuRes
    {
        public ContOpen.QuestPoint questPoint;
    }

    [System.Serializable]
    public class AsmtFinishQuestsInTabV2 : FuncResBase
    {
        public ContOpen.QuestPoint questPoint;
    }

    [System.Serializable]
    public class AsmtTakeQuestRewardV2 : FuncResBase
    {
        public List<AddValuResult> addValuResults;
    }
}
