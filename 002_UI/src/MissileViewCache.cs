/*
 * Pools missile views keyed by a string that packs the attacker's motion type, the missile kind
 * and the art prefab path. CreateID derives the kind from which battle component the entity
 * carries. Create splits the key back apart, wraps the art prefab in an empty root object and adds
 * the view component for that kind. The view's destroy event then returns the root to its pool.
 */
using UnityEngine;
using System;
using Spine.Unity;
using Meta;
using Views;
using Views.Battle.Missiles;

public class MissileViewCache : GameObjectCacheBase
{
    public MissileViewCache(Transform poolTransform) : base(poolTransform)
    {}

    protected override GameObject Create(string assetBundleName, string path)
    {
        var seedData = CreateSeedData(path);

        var missileObj = new GameObject();
        // The prefab path comes from the key's third part, not from the whole key.
        PrefabAsset missilePrefab = Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, seedData.Path);
        GameObject missileArtPrefab = missilePrefab.CreateInst();
        missileObj.name = missileArtPrefab.name;
            
        // The root takes the art's name, and the art child is renamed MissileArtPrefab.
        missileArtPrefab.transform.SetParent(missileObj.transform, false);
        missileArtPrefab.name = "MissileArtPrefab";

        // Both curve kinds share CurvedMissileView; None or any unlisted value adds no view
        // component.
        switch (seedData.MissileType)
        {
            case MissileType.CurveFireAttack:
                missileObj.AddComponent<CurvedMissileView>();
                break;

            case MissileType.FollowFireAttack:
                missileObj.AddComponent<FollowMissileView>();
                break;
            case MissileType.DropFireAttack:
                missileObj.AddComponent<DropMissileView>();
                break;

            case MissileType.BEATRICEAnchorAttack:
                missileObj.AddComponent<BEATRICEAnchorView>();
                break;

            case MissileType.FixedDestinationMissile:
                missileObj.AddComponent<FixedDestinationMissileView>();
                break;

            case MissileType.CurveFireHeal:
                missileObj.AddComponent<CurvedMissileView>();
                break;
        }
        
        IEntityView view = missileObj.GetComponent<IBattleMissileView>();
        view.EntityDestroyedEvent += (sender, args) => Return(path, args.GameObject);

        return missileObj;
    }
    protected override void Reset(string id, GameObject go)
    {   
        IBattleMissileView attackMissileView = go.GetComponent<IBattleMissileView>();
        ((IEntityView)attackMissileView).Reset();

        base.Reset(id, go);
    }


    public static string CreateID(BattleEntity entity, string path)
    {       
        // Entities without attacker info are keyed as NON_HAND. The motion type only separates
        // pools; Create reads just the kind and the path.
        int attackMotionType = entity.hasBattleAttackerInfo ? 
            (int)(entity.battleAttackerInfo.UnitArtInfo.attackMotionType) : 
            (int)UnitArtInfo.AttackMotionT.NON_HAND;
        int missileType = (int)GetMissileType(entity);

        // For example, a motion value of 2, a follow-fire entity (kind 1) and the path fx/a give
        // "2|1|fx/a". A path containing '|' would be cut at that character when parsed.
        return string.Format("{0}|{1}|{2}", attackMotionType, missileType, path);
    }

    /// <summary>
    /// Order matters: the key stores each value's integer index, from 0 for CurveFireAttack up to 6
    /// for None.
    /// </summary>
    enum MissileType
    {
        CurveFireAttack,
        FollowFireAttack,
        DropFireAttack,
        CurveFireHeal,
        BEATRICEAnchorAttack,
        FixedDestinationMissile,

        None
    }
    class SeedData
    {
        public UnitArtInfo.AttackMotionT attackMotionType;
        public MissileType MissileType;
        public string Path;
    }
    private SeedData CreateSeedData(string ID)
    {
        string[] wordsSet = ID.Split('|');
        SeedData seedData = new SeedData();
        seedData.attackMotionType = (UnitArtInfo.AttackMotionT) Convert.ToInt32(wordsSet[0]);
        seedData.MissileType = (MissileType) Convert.ToInt32(wordsSet[1]);
        seedData.Path = wordsSet[2];
        return seedData;
    }
    static private MissileType GetMissileType(BattleEntity entity)
    {
        // Checks run in this order and the first match wins, so an entity with both curve and
        // follow fire components counts as CurveFireAttack. The heal flag below also maps to
        // CurveFireHeal.
        if (entity.hasBattleCurveFireAttack)
            return MissileType.CurveFireAttack;
        if (entity.hasBattleFollowFireAttack)
            return MissileType.FollowFireAttack;
        if (entity.hasBattleDropFireAttack)
            return MissileType.DropFireAttack;
        if (entity.hasBattleCurveFireHeal)
            return MissileType.CurveFireHeal;
        if(entity.isBattleCarmelitaHeal)
            return MissileType.CurveFireHeal;
        if(entity.hasBattleBEATRICEAnchorAttack)
            return MissileType.BEATRICEAnchorAttack;
        if(entity.hasBattleFixedDestinationMissile)
            return MissileType.FixedDestinationMissile;
        return MissileType.None;
    }

}
