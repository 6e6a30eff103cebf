/*
 * Callback for asset changes on any entity: name, type, optional ID and bundle.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleAnyAssetListener
{
    void OnBattleAnyAsset(BattleEntity entity, string name, AssetType assetType, string optionalID, string assetBundleName);
}
