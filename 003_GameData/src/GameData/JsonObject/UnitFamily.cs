/*
 * Unit family row whose display name is resolved from the key FAMN_ plus its id on every Name
 * read.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class UnitFamily : BaseWithStringID
    {
        public bool userUnit;

        public int uiOrder;			// 정렬할 때 활용하는 넘버

        public string NameTextID => "FAMN_" + id;
        public string Name => GameData.GetTextResolve(NameTextID);		// 명칭
    }
}
