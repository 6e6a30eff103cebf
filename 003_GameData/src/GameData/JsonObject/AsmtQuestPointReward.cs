/*
 * Quest point reward row: a point threshold with reward values, plus bonus IDs that Customize
 * resolves into RewardBonusByStageEnter rows through the game data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using FF.Types.Valu;

namespace GameData.JsonObject
{
[ Serializable ]
public class AsmtQuestPointReward : BaseGenWithStringID< AsmtQuestPointReward >
{
    public List< ValuObj > RewValusBase { get { return rewValus; } }
    public List< RewardBonusByStageEnter > RewardBonuses { get { return _rewardBonuses; } }

    public override void Customize( IGameData gameData )
    {
        base.Customize( gameData );
        // The list is rebuilt on every Customize call, so repeated calls don't stack entries, and
        // a null rewBonuses leaves it empty rather than null.
        _rewardBonuses = new List< RewardBonusByStageEnter >();
        if ( rewBonuses != null )
        {
            foreach ( string rewardBonusID in rewBonuses )
            {
                RewardBonusByStageEnter rewardBonus = gameData.Get< RewardBonusByStageEnter >( rewardBonusID );
                RewardBonuses.Add( rewardBonus );
            }
        }
    }

    public string tab;
    public int    point;
    [ SerializeField ] private List< ValuObj > rewValus;
    [ SerializeField ] protected List< string > rewBonuses;
    [ NonSerialized ]  protected List< RewardBonusByStageEnter > _rewardBonuses;
}
}
