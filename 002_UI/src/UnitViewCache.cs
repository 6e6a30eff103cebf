/*
 * Pools battle unit views keyed by body prefab path, view prefab path, unit type id and asset
 * bundle, joined by '|'. The first Create builds a table from game data that maps each unit id to
 * a BattleUnitView subclass found by reflection. Each new instance gets that subclass or the base
 * view, is initialized with the body prefab, and has its Spine components initialized. The view's
 * destroy event returns it to this pool.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;
using Meta;
using Views.Battle;
using Views.Battle.Units;
using GameData.JsonObject;
using System;
using Sirenix.Utilities;

public class UnitViewCache : GameObjectCacheBase
{
    private IUnityAssetService _assetService = null;

    public UnitViewCache(Transform poolTransform) : base(poolTransform)
    {}

    private class SeedData
    {
        public string BodyPrefabPath;
        public string BodySkinID;
        public string SkinSuffix;
        public string Path;
        public string UnitTypeID;
        public string assetBundleName;
    }
    private SeedData CreateSeedData(string ID)
    {
        string[] wordsSet = ID.Split('|');
        SeedData seedData = new SeedData();
        seedData.BodyPrefabPath = wordsSet[0];
        seedData.Path = wordsSet[1];
        seedData.UnitTypeID = wordsSet[2];
        seedData.assetBundleName = wordsSet[3];
        return seedData;
    }

    // リフレクション
    private Dictionary<string, Type> _viewTypes;
    private Type GetBattleUnitViewType(string typeName)
    {
        // A view id of X resolves to Views.Battle.Units.BattleUnitViewX in FFGameAssembly;
        // Type.GetType returns null when no such type exists.
        return Type.GetType(
            string.Format("Views.Battle.Units.BattleUnitView{0}, FFGameAssembly", typeName));
    }

    protected override GameObject Create(string assetBundleName, string id)
    {
        if (_assetService == null)
        {
            _assetService = Contexts.Meta.AssetService;
        }

        if (_viewTypes == null)
        {
            _viewTypes = new Dictionary<string, Type>();
            foreach (Unit unit in Contexts.Meta.GD.GetList<Unit>())
            {
                var type = GetBattleUnitViewType(unit.ViewID);
                if (type == null)
                {
                    // PrefabGroup is the fallback when ViewID matches no type, and units matching
                    // neither get no entry and use the base view. Duplicate id_s values would make
                    // Add throw.
                    type = GetBattleUnitViewType(unit.PrefabGroup);
                }

                if (type != null)
                {
                    _viewTypes.Add(unit.id_s, type);
                }
            }
        }

        var seedData = CreateSeedData(id);

        // The prefab comes from the caller's bundle, while the body is initialized from the bundle
        // stored in the key.
        PrefabAsset prefab = _assetService.LoadAssetPrefab(assetBundleName, seedData.Path);
        GameObject instance = prefab.CreateInst(_poolTransform);
        // The instance is parked at (-100, -100) under the pool transform until it is used.
        instance.transform.localPosition = new Vector3(-100.0f, -100.0f, 0.0f);

        if (_viewTypes.ContainsKey((seedData.UnitTypeID)))
        {
            instance.AddComponent(_viewTypes[seedData.UnitTypeID]);
        }
        else
        {
            instance.AddComponent<BattleUnitView>();
        }

        BattleUnitView unitView = instance.GetComponent<BattleUnitView>();
        unitView.Initialize(seedData.assetBundleName, seedData.BodyPrefabPath);

        unitView.EntityDestroyedEvent += (sender, args) => this.Return(id, args.GameObject);

        // このタイミング＆ここにあるのはforceな処理
        var spines = instance.GetComponentsInChildren<SkeletonMecanim>();
        foreach(var spine in spines)
        {
            spine.Initialize(true);
        }

        return instance;
    }
    protected override void Reset(string id, GameObject go)
    {
        BattleUnitView unitView = go.GetComponent<BattleUnitView>();
        unitView.Reset();

        // 持ってる変数を初期化するだけだからBattleUnitViewのResetには入れないで
        var spines = go.GetComponentsInChildren<SkeletonMecanim>();
        foreach(var spine in spines)
        {
            // The translator reset runs after the view's own Reset and before the base transform
            // restore.
            spine.InitializeTranslator();
        }

        base.Reset(id, go);
    }

    public static string CreateID(BattleEntity entity, string path, string unitTypeID)
    {
        var unit = entity.battleGDUnit.GDUnit;
        return CreateID(unit, path, unitTypeID);
    }
    public static string CreateID(Unit gdUnit, string path, string unitTypeID)
    {
        string bodyPrefabPath = gdUnit.prefabPath;
        // A prefab bundle of UNDEFINED falls back to units, giving a key such as
        // body|view|type|units.
        string assetBundleName = gdUnit.UnitPrefab.abPath == "UNDEFINED" ? 
            "units" : gdUnit.UnitPrefab.abPath;

        return (bodyPrefabPath + "|" + path + "|" + unitTypeID + "|" + assetBundleName);
    }
}
