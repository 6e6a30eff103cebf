/*
 * Serializable FuncParam subclasses that carry the request fields for quest calls: one openID for
 * refresh and finish, a list of openIDs for finishing a whole tab, and an openID with a point
 * value for taking a reward.
 */
using System;
using System.Collections.Generic;
using FF;
using FENVOLIA.Backend;
using UnityEngine;
using FF.Types;
using GEntity = Entitas.IEntity;

namespace FF.Param
{
    [System.Serializable]
    public class AsmtRefreshQuestV2 : FENVOLIA.Backend.FuncParam
    {
        public string openID;
    }

    [System.Serializable]
    public class AsmtFinishQuestV2 : FENVOLIA.Backend.FuncParam
    {
        public string openID;
    }

    [System.Serializable]
    public class AsmtFinishQuestsInTabV2 : FENVOLIA.Backend.FuncParam
    {
        public List<string> openIDs;
    }
    [System.Serializable]
    public class AsmtTakeQuestRewardV2 : FENVOLIA.Backend.FuncParam
    {
        public string  openID;
        public int  point;
    }
}
