/*
 * Extension that picks out, from a list of passive effects, the reward effects whose reward
 * feature equals the given one, keeping list order. A new list is built on each call, and an empty
 * input or no match returns an empty list.
 */
using GameData.JsonObject;
using System.Collections.Generic;

namespace FF.World
{
    public static class PsvEffEx
    {
        public static List<PassiveEffect_REWARD> FilterPassiveEffectReward(this List<PassiveEffect> dPsvEffects,
                                                                            GameEnums.PsvEffRewardFeature rewFeat)
        {
            var querys = new List<PassiveEffect_REWARD>();

            foreach (var e in dPsvEffects)
            {
                if (e is PassiveEffect_REWARD)
                {
                    var ePsvEffRew = e as PassiveEffect_REWARD;
                    if (ePsvEffRew.RewardFeature == rewFeat)
                    {
                        querys.Add(ePsvEffRew);
                    }
                }
            }

            return querys;
        }
    }
}
