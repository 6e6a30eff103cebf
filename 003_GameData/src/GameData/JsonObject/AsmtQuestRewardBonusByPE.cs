/*
 * Reward bonus row holding a tab name and one serialized reward value exposed read-only through
 * RewValu.
 */
using System;
using UnityEngine;

using FF.Types.Valu;

namespace GameData.JsonObject
{
[ Serializable ]
public class AsmtQuestRewardBonusByPE : BaseGenWithStringID< AsmtQuestRewardBonusByPE >
{
    public string tab;

    public ValuObj RewValu { get { return rewValu; } }
    
    [ SerializeField ] private ValuObj rewValu;
}
}
