/*
 * Nightmare clear row for one stage, keyed by stage number. It names up to four reward tables: a
 * drop ScaledReward and a weekly ScaledReward, each with an optional ScaledRewardBonus. Customize
 * looks up only the names that are non-empty.
 */
using UnityEngine;
using System;

namespace GameData.JsonObject {
[Serializable]
public class NightmareStageClear : Base {
    public int stage;
    public override object GetTableKey() {
        return stage;
    }

    [SerializeField]
    protected int skipStage;
    public int SkipStageBase {
        get {
            return skipStage;
        }
    }

    // 아이템 보상 테이블
    [SerializeField]
    private string dropScaledRewardTable;

    [NonSerialized]
    protected ScaledReward _dropScaledRewardTable;

    /// <summary>
    /// Null before Customize runs, and still null afterwards when dropScaledRewardTable is empty.
    /// </summary>
    public ScaledReward DropScaledRewardTable {
        get {
            return _dropScaledRewardTable;
        }
    }

    // 아이템 보상 테이블 예외
    [SerializeField]
    private string dropScaledRewardBonus;

    [NonSerialized]
    protected ScaledRewardBonus _dropScaledRewardBonus;

    public ScaledRewardBonus DropScaledRewardBonus {
        get {
            return _dropScaledRewardBonus;
        }
    }

    // 주간 보상 테이블
    [SerializeField]
    private string weeklyScaledRewardTable;

    [NonSerialized]
    protected ScaledReward _weeklyScaledRewardTable;

    /// <summary>
    /// Null before Customize runs, and still null afterwards when weeklyScaledRewardTable is empty.
    /// </summary>
    public ScaledReward WeeklyScaledRewardTable {
        get {
            return _weeklyScaledRewardTable;
        }
    }

    // 주간 보상 테이블 예외
    [SerializeField]
    private string weeklyScaledRewardBonus;

    [NonSerialized]
    protected ScaledRewardBonus _weeklyScaledRewardBonus;

    public ScaledRewardBonus WeeklyScaledRewardBonus {
        get {
            return _weeklyScaledRewardBonus;
        }
    }

    public override void Customize(IGameData gameData) {
        base.Customize(gameData);

        // Each lookup is skipped for a null or empty name. The two bonus tables are resolved
        // independently of their base tables, so a bonus can be set while its table is null.
        if( !string.IsNullOrEmpty(dropScaledRewardTable) )
            _dropScaledRewardTable = gameData.Get<ScaledReward>(dropScaledRewardTable);
        if( !string.IsNullOrEmpty(dropScaledRewardBonus) )
            _dropScaledRewardBonus = gameData.Get<ScaledRewardBonus>(dropScaledRewardBonus);
        if( !string.IsNullOrEmpty(weeklyScaledRewardTable) )
            _weeklyScaledRewardTable = gameData.Get<ScaledReward>(weeklyScaledRewardTable);
        if( !string.IsNullOrEmpty(weeklyScaledRewardBonus) )
            _weeklyScaledRewardBonus = gameData.Get<ScaledRewardBonus>(weeklyScaledRewardBonus);
    }
}
}
