/*
 * Unit and boss level offsets per group number, keyed by groupNo.
 */
using UnityEngine;
using System;

namespace GameData.JsonObject {
[Serializable]
public class NightmareGroupLevelScale : Base {
    public int groupNo;
    public int unitLvDelta;
    public int bossLvDelta;
    public override object GetTableKey() {
        return groupNo;
    }
}
}
