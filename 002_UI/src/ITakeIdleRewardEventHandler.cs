/*
 * Queues idle-reward drops from ValuObj lists, either as icon images starting from a given
 * position or as value icons.
 */
using System.Collections.Generic;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.EventSystems;

public interface ITakeIdleRewardEventHandler : IEventSystemHandler
{
    void EnqueueIconImageDrops(List<ValuObj> valuObjs, Vector3 startPos);
    void EnqueueValuIconDrops(List<ValuObj> valuObjs);
}
