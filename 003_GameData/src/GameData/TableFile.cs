/*
 * Serializable containers that pair a table name with its rows, one as a plain object and one as a
 * Unity asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameData
{
    [Serializable]
    public class TableFile<T_TABLE>
    {
        public string table;

        public List<T_TABLE> rows;
        
        public TableFile()
        {
        }

        public TableFile(string table, List<T_TABLE> rows)
        {
            this.table = table;
            this.rows = rows;
        }
    }

    [Serializable]
    public class TableFileSO<T_TABLE> : ScriptableObject
    {
        public string table;

        public List<T_TABLE> rows;

        public void Fill(List<T_TABLE> newRows)
        {
            // Copies the incoming list, so later changes to that list leave the asset's rows
            // unchanged; the row objects themselves are shared.
            rows = new List<T_TABLE>(newRows);
        }
    }
}
