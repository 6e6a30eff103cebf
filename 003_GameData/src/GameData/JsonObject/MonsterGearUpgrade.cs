/*
 * Upgrade-level row keyed by upgrade. SetupSecurity copies its upgrade number and float value into
 * the obscured upgrade_s and value_s fields.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject {
[Serializable]
public class MonsterGearUpgrade : BaseGen<MonsterGearStat>, ISecureGameData {
    [SerializeField]
    protected int upgrade;

    [SerializeField]
    protected float value;

    [NonSerialized]
    public ObscuredInt upgrade_s;

    [NonSerialized]
    public ObscuredFloat value_s;

    public override object GetTableKey() {
        return upgrade;
    }

    public void SetupSecurity() {
        upgrade_s = upgrade;
        value_s = value;
    }
}
}
