/*
 * Serializable list of waves for a battle, with 1-based lookup, access to the raw list, a count
 * and a text dump.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace FF.Res
{
    [System.Serializable]
    public class BattleSpawn
    {
        [SerializeField]
        protected List<WaveSpawn> waveSpawns;

        // wave starts from 1
        public WaveSpawn GetWaveSpawn(int wave)
        {
            // Wave 1 maps to index 0; wave 0 or a wave above the count throws
            // ArgumentOutOfRangeException.
            return this.waveSpawns[wave - 1];
        }

        public List<WaveSpawn> GetAllWaveSpawns()
        {
            return this.waveSpawns;
        }

        public int GetTotalWaveCount()
        {
            return this.waveSpawns.Count;
        }

        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            // The header has no line break, so the first wave's text follows it on the same line.
            ret.Append(string.Format("--- BattleSpawn ({0} waves)", this.waveSpawns.Count));
            foreach (WaveSpawn w in this.waveSpawns)
            {
                ret.AppendLine(w.ToString());
            }
            
            return ret.ToString();
        }
    }
}
