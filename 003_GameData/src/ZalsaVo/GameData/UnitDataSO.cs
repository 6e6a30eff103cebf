/*
 * Odin-serialized ScriptableObject that holds two plain lists of unit rows. One list describes
 * units by id, family, ownership, rarity, stat id and prefab paths. The other lists prefab paths
 * by group.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace ZalsaVo.GameData
{
    [Serializable]
    public class UnitDataSO : SerializedScriptableObject
    {
        [Serializable]
        public class UnitData
        {
            public string family;
            public string id;
            public bool ownable;
            public string prefabPath;
            public string thumbnailPrefabPath;
            public int rarity;
            public string unitStatID;
        }

        [Serializable]
        public class UnitPrefabData
        {
            public string prefabPath;
            public string prefabGroup;
        }


        /// <summary>
        /// Plain lists with no lookup index. Any search by id is left to whatever reads the asset.
        /// </summary>
        public List<UnitData> Unit;
        public List<UnitPrefabData> UnitPrefab;
    }

}
