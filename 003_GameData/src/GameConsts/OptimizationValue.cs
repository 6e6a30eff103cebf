/*
 * Holds global tuning flags and counts, stores the battle-effect display setting in PlayerPrefs,
 * and writes per-category cache counters to a CSV file. Only the effect setting outlives the
 * session; the other statics reset to their initial values on each run.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameEnums;
using UnityEngine;

namespace GameConsts
{
    public static class OptimizationValue
    {
        //슬라임 동시 출력 개수
        public static int slimePreloadCount = 0;

        //슬라임 출현 딜레이
        public static float slimeSpawnCool = 0.0f;

        //전투 시스템 켜짐/꺼짐
        public static bool battleSystemOn = true;

        //배틀 이외 시스템 켜짐/꺼짐
        public static bool otherSystemOn = true;

        public static bool IsShowBattleEffect()
        {
            // A default of 1 means effects are shown until ShowBattleEffect(false) stores 0.
            return PlayerPrefs.GetInt(SHOW_BATTLE_EFFECT_KEY, 1) == 1;
        }

        public static void ShowBattleEffect(bool isShow)
        {
            PlayerPrefs.SetInt(SHOW_BATTLE_EFFECT_KEY, isShow ? 1 : 0);
        }

        /// <summary>
        /// Static readonly initializers run before any static method of the class is used, so the
        /// methods above always see this key even though it is declared after them.
        /// </summary>
        private static readonly string SHOW_BATTLE_EFFECT_KEY = "isShowBattleEffect";

        /// <summary>
        /// Keeps signed counters per subcategory within one category. A subcategory seen first by
        /// AddCount starts at 1, one seen first by SubCount starts at -1, and counts may go below
        /// zero.
        /// </summary>
        public class OBJ_CACHE_COUNT_DATA
        {
            public string                      category;
            public Dictionary<string, int> subCategoryCounts = new Dictionary<string, int>();
            
            public OBJ_CACHE_COUNT_DATA(string category, string subCategory)
            {
                this.category = category;
                // The constructor's subcategory starts at 0, so the first AddCount on it makes 1.
                subCategoryCounts.Add(subCategory, 0);
            }

            public void AddCount(string subCategory)
            {
                if(subCategoryCounts.ContainsKey(subCategory))
                    subCategoryCounts[subCategory] ++;
                else
                    subCategoryCounts.Add(subCategory, 1);
            }
            
            public void SubCount(string subCategory)
            {
                if(subCategoryCounts.ContainsKey(subCategory))
                    subCategoryCounts[subCategory] --;
                else                
                    subCategoryCounts.Add(subCategory, -1);
            }
        }

        private static readonly bool monitorObjCaching = false;
        private static Dictionary<string, List<OBJ_CACHE_COUNT_DATA>> objCacheCountDataDict;

        public static void AddObjCacheCount(string id, string category, string subCateogry, bool isAdd = true)
        {
         
        }


        /// <summary>
        /// Does nothing unless monitorObjCaching is true and the dictionary exists. Each row is the
        /// dictionary key, the category, then subcategory,count pairs, each followed by a comma.
        /// </summary>
        public static void GetObjCacheCountData()
        {
            if(!monitorObjCaching)
                return;
            
            if(objCacheCountDataDict == null)
                return;

            StringBuilder sb = new StringBuilder();
            sb.Append("## objCacheData").AppendLine();
            
            foreach (var dataPair in objCacheCountDataDict)
            {
                foreach (var data in dataPair.Value)
                {
                    sb.Append(dataPair.Key).Append(",").Append(data.category).Append(",");
                    foreach (var subCategoryCount in data.subCategoryCounts)
                    {
                        sb.Append(subCategoryCount.Key).Append(",").Append(subCategoryCount.Value).Append(",");
                    }

                    sb.AppendLine();
                }

            }
            
            // The file goes next to the project's Assets folder, found by replacing "Assets" in
            // dataPath, and is overwritten on each call.
            File.WriteAllText(Application.dataPath.Replace("Assets", "UtilDebug.csv"), sb.ToString());
            // Clearing after the write means the next dump holds only counts added since this one.
            objCacheCountDataDict.Clear();
        }
        
    }
}
