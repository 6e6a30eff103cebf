/*
 * Queues mission reward icon drops, loaded by bundle name and icon path, flying between two
 * positions with a point amount.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface ITakeMissionQuestRewardEventHandler : IEventSystemHandler
{
    void EnqueueIconImageDrops(string assetbundleName, string strIconImagePath,
        Vector3 vecStartPosition, Vector3 vecDestPosition, int nPointAmount);
}
