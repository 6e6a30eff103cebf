/*
 * Monster gear stat row, keyed by its stat name, that gives a value per grade band. SetupSecurity
 * copies the serialized grade_N floats into obscured fields, and GetGearGradeStat reads only those
 * copies. SetupSecurity therefore has to run before lookups return the table values.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using GameEnums;

namespace GameData.JsonObject {
[Serializable]
public class MonsterGearStat : BaseGen<MonsterGearStat>, ISecureGameData {
    [SerializeField]
    protected string stat;

    private StatTypeEnum _statType = StatTypeEnum.NULL_VAL;
    /// <summary>
    /// Parsed from stat on first read and then cached; Enum.Parse throws if stat is not a
    /// StatTypeEnum name.
    /// </summary>
    public StatTypeEnum StatType {
        get {
            if( _statType == StatTypeEnum.NULL_VAL )
                _statType = (StatTypeEnum)Enum.Parse(typeof(StatTypeEnum), stat);
            return _statType;
        }
    }

    public override object GetTableKey() {
        return stat;
    }

    [SerializeField]
    protected string applyType;

    private StatApplyTypeEnum _applyType = StatApplyTypeEnum.NULL_VAL;
    /// <summary>
    /// Parsed and cached the same way as StatType, and it throws if applyType is not a
    /// StatApplyTypeEnum name.
    /// </summary>
    public StatApplyTypeEnum ApplyType {
        get {
            if( _applyType == StatApplyTypeEnum.NULL_VAL )
                _applyType = (StatApplyTypeEnum)Enum.Parse(typeof(StatApplyTypeEnum), applyType);
            return _applyType;
        }
    }

    [SerializeField]
    protected float grade_1;

    [SerializeField]
    protected float grade_2;

    [SerializeField]
    protected float grade_4;

    [SerializeField]
    protected float grade_6;

    [SerializeField]
    protected float grade_8;

    [SerializeField]
    protected float grade_10;

    [NonSerialized]
    public ObscuredFloat grade_1_s;
    [NonSerialized]
    public ObscuredFloat grade_2_s;
    [NonSerialized]
    public ObscuredFloat grade_4_s;
    [NonSerialized]
    public ObscuredFloat grade_6_s;
    [NonSerialized]
    public ObscuredFloat grade_8_s;
    [NonSerialized]
    public ObscuredFloat grade_10_s;

    /// <summary>
    /// Each band uses the value stored for its lowest grade: 1, 2–3, 4–5, 6–7, 8–9 and 10 or
    /// higher. For example, grade 5 reads grade_4_s, and grade 0 or a negative grade returns 0.
    /// </summary>
    public float GetGearGradeStat(int grade) {
        if( grade == 1 )
            return grade_1_s;
        if( 2 <= grade && grade < 4 )
            return grade_2_s;
        if( 4 <= grade && grade < 6 )
            return grade_4_s;
        if( 6 <= grade && grade < 8 )
            return grade_6_s;
        if( 8 <= grade && grade < 10 )
            return grade_8_s;
        if( 10 <= grade )
            return grade_10_s;
        return 0;
    }

    public void SetupSecurity() {
        grade_1_s = grade_1;
        grade_2_s = grade_2;
        grade_4_s = grade_4;
        grade_6_s = grade_6;
        grade_8_s = grade_8;
        grade_10_s = grade_10;
    }
}
}
