/*
 * Shows and hides lobby objects tied to activity keys. The serialized key and object pairs are
 * copied into a dictionary on Start, and each object is hidden at that point. UpdateActivty then
 * turns on the object for every activity the world currently holds.
 */
using System;
using System.Collections.Generic;
using FF;
using FF.Res;
using UnityEngine;

namespace UI.MainLobby
{
    public class ActivtyManager : MonoBehaviour
    {
        [Serializable]
        private struct StructData
        {
            public int key;
            public GameObject value;
        }

        [SerializeField]
        private StructData[] activtyDatas;

        /// <summary>
        /// Filled once by InitData; until Start has run it is empty, so UpdateActivty turns nothing
        /// on.
        /// </summary>
        private Dictionary<int, GameObject> activtys = new Dictionary<int, GameObject>();

        void Start()
        {
            InitData();
        }

        /// <summary>
        /// UI를 활성화하는 동작
        /// </summary>
        public void UpdateActivty()
        {
            //데이터가 있어야지만 진행
            if (Contexts.World.hasWorldActivity)
            {
                // Only turns objects on and never hides them again; activity keys without a
                // configured object are skipped.
                foreach (KeyValuePair<int, ActivityList.Activity> activity in Contexts.World.worldActivity.Values)
                {
                    if (activtys.ContainsKey(activity.Key))
                    {
                        activtys[activity.Key].SetActive(true);
                    }
                }
            }
        }


        private void InitData()
        {
            for (int i = 0; i < activtyDatas.Length; i++)
            {
                // On a duplicate key the first entry wins; a later entry's object is neither
                // hidden nor registered.
                if (!activtys.ContainsKey(activtyDatas[i].key))
                {
                    activtyDatas[i].value.SetActive(false);
                    activtys.Add(activtyDatas[i].key, activtyDatas[i].value);
                }
            }
        }

    }
}
