/*
 * Builds the option list for an Odin inspector dropdown of unit ids, so it works only while the
 * game runs and otherwise logs a message and returns null. Each unit row becomes an entry whose
 * value is id_s and whose path, split by slashes, makes nested menus. Example: ownable unit "A" of
 * family "F" appears as Owanable/F/A.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using GameData.JsonObject;

namespace UI.TestBattle
{
    using Unit = GameData.JsonObject.Unit;
    public static class ValueDropdownHelper
    {


        public static IEnumerable GetUnitIDValueDropdownList()
        {
            if (!Application.isPlaying)
            {
                Debug.Log("이 기능은 플레이 중에 사용 가능합니다.");
                return null;
            }
            var table = Contexts.GameData.GameData.GetTable<Unit>();
            var result = new ValueDropdownList<string>();

            foreach (var row in table.GetRows())
            {
                string path = "";
                bool output = true;

                if ((bool)row.ownable_s)
                {
                    // Ownable DOPE units whose id ends in "_SUBUNIT" are still given a path but
                    // left out of the list.
                    if (row.family_s == "DOPE" && row.id_s.EndsWith("_SUBUNIT", StringComparison.Ordinal))
                        output = false;

                    path = string.Format("Owanable/{0}/{1}", row.family_s, row.id_s);
                }
                else
                {
                    // Non-ownable units are grouped by monster type, prefab group and prefab path,
                    // and the same DOPE sub-unit exclusion applies here.
                    if (!string.IsNullOrEmpty(row.family_s) && row.family_s == "DOPE" && row.id_s.EndsWith("_SUBUNIT", StringComparison.Ordinal))
                        output = false;

                    path = string.Format("Enemy/{0}/{1}/{2}/{3}", row.monType_s, row.PrefabGroup, row.prefabPath, row.id_s);
                }
                    
                if(output) result.Add(path, row.id_s);
            }

            return result;
        }
        
    }
}
