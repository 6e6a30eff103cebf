/*
 * Holds the game's object pools: one set for each battle name in _battles, each set keyed by Pool
 * kind and rooted under named child transforms of this object. Awake builds every pool and the
 * soundtrack cache, keeps the object across scene loads and registers it on FF.GameInst, so other
 * controllers must fetch it after that. GetPool and ClearAllPools fall back to the EntryBattle set
 * for unknown names. PreloadUnits warms the unit pool over several frames, then posts a completion
 * entity to the input context. Update can tally pool object counts on a timer.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using Entitas;
using Views.Cache;
using Sound;
using System;

public class GameObjectPoolController : MonoBehaviour
{
    public enum PoolTransform
    {
        Units,
        Missiles,
        Effects,
        Backgrounds,
        UIs,
        Others
    }

    /// <summary>
    /// Awake creates an entry for every member in each battle set, and Update relies on that when
    /// it indexes every kind.
    /// </summary>
    public enum Pool
    {
        Unit,
        Missile,
        BodyEffect,
        SimpleEffect,
        MissileEffect,
        UI,
        Background,
        Other
    }

    #region Pools

    /// <summary>
    /// Each name must match a descendant of this object that FindDeepChild can find, which holds
    /// the pool parent transforms.
    /// </summary>
    private string[] _battles = new string[] { "IdleBattle", "EntryBattle" };
    private Dictionary<string, Dictionary<Pool, GameObjectCacheBase>> _pools = new Dictionary<string, Dictionary<Pool, GameObjectCacheBase>>();

    /// <summary>
    /// Public so it can be set on the component; when false, Update returns at once.
    /// </summary>
    public bool REPORT_ENABLED = false;

    private const float REPORT_PERIOD = 3f;
    private float _reportTimeLeft = 0f;

    #endregion
    #region Sound

    public SoundtrackCache SoundtrackCache { get; private set; }

    #endregion

    #region comm comp

    void Awake()
    {

        foreach (var battlename in _battles)
        {
            _pools.Add(battlename, new Dictionary<Pool, GameObjectCacheBase>());
            var battles = this.gameObject.FindDeepChild(battlename);

            _pools[battlename].Add(Pool.Unit, new UnitViewCache(battles.FindDeepChild("Units").transform));
            _pools[battlename].Add(Pool.Missile, new MissileViewCache(battles.FindDeepChild("Missiles").transform));

            // BodyEffect, SimpleEffect and MissileEffect share one Effects parent transform, each
            // with its own cache.
            _pools[battlename].Add(Pool.BodyEffect, new GameObjectCacheByType(battles.FindDeepChild("Effects").transform));
            _pools[battlename].Add(Pool.SimpleEffect, new SimpleEffectViewCache<Views.Effect.SimpleEffectView>(battles.FindDeepChild("Effects").transform));
            _pools[battlename].Add(Pool.MissileEffect, new SimpleEffectViewCache<Views.Effect.MissileEffectView>(battles.FindDeepChild("Effects").transform));

            _pools[battlename].Add(Pool.UI, new GameObjectCacheByType(battles.FindDeepChild("UIs").transform));

            _pools[battlename].Add(Pool.Background, new BackgroundViewCache(battles.FindDeepChild("Backgrounds").transform));
            _pools[battlename].Add(Pool.Other, new GameObjectCache(battles.FindDeepChild("Others").transform));
        }

        #region Sound
        SoundtrackCache = new SoundtrackCache();
        #endregion

        DontDestroyOnLoad(this.gameObject);

        // BattleSceneController reads this registration in its OnEnable.
        FF.GameInst.GOPC = this;
    }

    public void UnloadUnusedAssets()
    {
    }

    IEnumerator UnloadUnusedAssetsAsync()
    {
        var startT = Time.realtimeSinceStartup;

        Debug.Log("**** UnloadUnusedAssetsAsync: " + startT);
        // Polled once per frame until the unload completes, then the elapsed real time is logged.
        var async = Resources.UnloadUnusedAssets();
        while (!async.isDone)
            yield return null;

        Debug.Log("**** UnloadUnusedAssetsAsync: unload Done : Elapsed " + (Time.realtimeSinceStartup - startT));
    }

    #endregion


    public GameObjectCacheBase GetPool(string battleName, Pool pool)
    {
        // Names not in _battles, such as the MainBattle key used by the battle UI, get the
        // EntryBattle pools.
        if (!_pools.ContainsKey(battleName))
            return _pools["EntryBattle"][pool];

        return _pools[battleName][pool];
    }


    public void ClearAllPools(string battleName)
    {
        // Clears every pool kind in the chosen set, with the same EntryBattle fallback that
        // GetPool uses.
        var pools = _pools.ContainsKey(battleName) ? _pools[battleName] : _pools["EntryBattle"];
        foreach (var pool in pools)
        {
            pool.Value.ClearAll();
        }
    }

    public void PreloadUnits(Dictionary<string, int> unitIDCounts, string battleName)
    {
        // Runs the frame-spread coroutine, which also closes the loading window for battles other
        // than IdleBattle.
        StartCoroutine(PreloadUnitsAsync(unitIDCounts, battleName));
    }

    private void PreloadUnitsSync(Dictionary<string, int> unitIDCounts, string battleName)
    {


        var preloadedUnits = new List<Tuple<string, GameObject>>();
        var unitPool       = GetPool(battleName, Pool.Unit);

        foreach (var item in unitIDCounts)
        {
            var unitID = item.Key;
            var count  = item.Value;

            var unitViewID   = UnitViewCache.CreateID(Contexts.GameData.GetUnit(unitID), "UnitInBattle", unitID);
            var loadedCount  = unitPool.HowMany(unitViewID);

            // Only the shortfall is created: wanting 5 with 3 already pooled makes 2, and a
            // surplus gives a negative count and makes none.
            var createCount = count - loadedCount;
            if (createCount > 0)
            {
                for (int i = 0; i < createCount; i++)
                {
                    // Every instance is held until the loop ends, so the pool cannot hand the same
                    // object back to a later Get in this loop.
                    GameObject go = unitPool.Get("battle", unitViewID);
                    preloadedUnits.Add(new Tuple<string, GameObject>(unitViewID, go));
                }
            }
        }

        foreach (var preloadedUnit in preloadedUnits)
        {
            var (unitViewID, go) = preloadedUnit;
            unitPool.Return(unitViewID, go);
        }

        var ctxInput = Contexts.Input;
        var e            =  ctxInput.CreateEntity();
        // Reports completion for this battle name through an entity in the input context.
        e.ReplaceFFInputPreloadUnitFinished(battleName);
    }


    private IEnumerator PreloadUnitsAsync(Dictionary<string, int> unitIDCounts, string battleName)
    {
        var preloadedUnits = new List<Tuple<string, GameObject>>();
        var unitPool       = GetPool(battleName, Pool.Unit);
        foreach (var item in unitIDCounts)
        {

            var unitID = item.Key;
            var count  = item.Value;

            var unitData   = Contexts.GameData.GetUnit(unitID);
            var unitViewID = UnitViewCache.CreateID(unitData, "UnitInBattle", unitID);
            var loadedCount  = unitPool.HowMany(unitViewID);

            var createCount = count - loadedCount;
            if (createCount > 0)
            {
                for (int i = 0; i < createCount; i++)
                {
                    GameObject go = unitPool.Get("battle", unitViewID);
                    preloadedUnits.Add(new Tuple<string, GameObject>(unitViewID, go));
                    // Yields after each instance, so preloading N missing units takes about N
                    // frames.
                    yield return null;
                }
            }
        }

        // All units go back to the pool at once, leaving them pooled and ready.
        foreach (var preloadedUnit in preloadedUnits)
        {
            var (unitViewID, go) = preloadedUnit;
            unitPool.Return(unitViewID, go);
        }

        var ctxInput = Contexts.Input;
        var e            =  ctxInput.CreateEntity();
        e.ReplaceFFInputPreloadUnitFinished(battleName);

        // IdleBattle preloads without closing the loading window; every other battle closes it
        // with this tag.
        if(battleName != "IdleBattle")
        {
            var ctxWorld = Contexts.World;
            var eWorld   = ctxWorld.CreateEntity();
            eWorld.AddWorldEventCloseLoadingWindow("entryBattle/preloadUnits");
        }

    }

    public void Update()
    {
        if (!REPORT_ENABLED)
            return;

        // Counts down in unscaled time, so the report period ignores time scale.
        if (_reportTimeLeft > 0)
        {
            _reportTimeLeft -= Time.unscaledDeltaTime;
        }

        if (_reportTimeLeft <= 0)
        {
            // Adding the period instead of assigning it keeps the cadence even when a frame
            // overshoots zero.
            _reportTimeLeft += REPORT_PERIOD;

            // Only test builds tally counts, but the timer still advances in other builds.
            if (Build.IsTestBuild)
            {
                var totalObjectCount = 0;
                foreach (var battleName in _battles)
                    foreach (Pool poolKey in Enum.GetValues(typeof(Pool)))
                    {
                        int objectCount = _pools[battleName][poolKey].GetObjectCount();
                        totalObjectCount += objectCount;
                    }
            }
        }
    }
}
