/*
 * Turns battle asset events into pooled GameObjects placed in the battle scene. The constructor
 * registers for launch-state changes. When MainMenuViewReady arrives, it takes the global pool
 * controller, which every spawn path and PreloadUnits use, so none of them may run before that
 * state. InitBattleContextListeners puts a listener entity in each named battle context.
 * OnBattleAnyAsset then dispatches on the asset type: it gets a pooled object from the pool of the
 * battle's context name, parents it under BattleRoot, and binds it to the entity that raised the
 * event. BattleRoot must be assigned from outside before assets arrive.
 */
using Entitas;

namespace Meta {
    public class UnityViewService : IViewService, IBattleAnyAssetListener, IStartAnyLaunchStateListener {
        private Contexts _contexts;
        private GameObjectPoolController _gopc;
        private BattleRoot _battleRoot;
        public BattleRoot BattleRoot {
            get { return _battleRoot; }
            set { _battleRoot = value; }
        }

        public UnityViewService(Contexts contexts, IUnityAssetService assetService) {
            _contexts = contexts;
            // A start-context entity holding this listener makes every launch-state change call
            // OnStartAnyLaunchState.
            _contexts.start.CreateEntity().AddStartAnyLaunchStateListener(this);
        }

        public void OnStartAnyLaunchState(StartEntity entity, Start.LaunchState Value) {
            // Launch states other than MainMenuViewReady are ignored.
            switch (Value) {
                case Start.LaunchState.MainMenuViewReady:
                    _gopc = FF.GameInst.GOPC;
                    break;
            }
        }

        private void OnBattleAssetUnit(BattleEntity entity, string path, string unitTypeID, string assetBundleName) {
            var battleName = entity.contextInfo.name;
            // The pooled instance is keyed by an ID built from the entity, path and unit type.
            // UnitProjectile assets also come through here.
            var go = _gopc.GetPool(battleName, GameObjectPoolController.Pool.Unit).Get(assetBundleName, UnitViewCache.CreateID(entity, path, unitTypeID));
            // Uses the default SetParent, which keeps the object's world position.
            go.transform.SetParent(_battleRoot.GetBattleFieldTransform());
            go.GetComponent<Views.Battle.BattleUnitView>().SetEntity(entity);
        }

        private void OnBattleAssetProjectile(BattleEntity entity, string path, string assetBundleName) {
            var battleName = entity.contextInfo.name;
            var pool = _gopc.GetPool(battleName, GameObjectPoolController.Pool.Missile);
            // The bundle name passed in is ignored. The bundle is looked up from the prefab path
            // instead.
            string abName = Contexts.Meta.ViewConstantService.GetABNameByPrefabID(path);
            var go = pool.Get(abName, MissileViewCache.CreateID(entity, path));
            go.transform.SetParent(_battleRoot.GetBattleFieldTransform());
            var iBattleMissileView = go.GetComponent<IBattleMissileView>();
            iBattleMissileView.SetEntity(entity);
            iBattleMissileView.SetEffectPath(path);
        }

        private void OnBattleAssetBackground(BattleEntity entity, string path, string assetBundleName) {
            var battleName = entity.contextInfo.name;
            var go = _gopc.GetPool(battleName, GameObjectPoolController.Pool.Background).Get(assetBundleName, path);
            // worldPositionStays is false, so the pooled object's local transform values apply
            // relative to BackgroundBase.
            go.transform.SetParent(_battleRoot.GetBattleField().BackgroundBase, false);
            go.GetComponent<IEntityView>().SetEntity(entity);
        }

        public void OnBattleAnyAsset(BattleEntity entity, string name, Battle.AssetType assetType, string optionalID, string assetBundleName) {
            switch (assetType) {
                case Battle.AssetType.Unit:
                case Battle.AssetType.UnitProjectile:
                    OnBattleAssetUnit(entity, name, optionalID, assetBundleName);
                    break;
                case Battle.AssetType.Projectile:
                    OnBattleAssetProjectile(entity, name, assetBundleName);
                    break;
                case Battle.AssetType.Background:
                    OnBattleAssetBackground(entity, name, assetBundleName);
                    break;
                case Battle.AssetType.Effect:
                    var battleName = entity.contextInfo.name;
                    var go = _gopc.GetPool(battleName, GameObjectPoolController.Pool.Other);
                    // The generic "effects" bundle name is resolved to a specific bundle by prefab
                    // id. Any other name is used as given.
                    if (assetBundleName == "effects") {
                        assetBundleName = Contexts.Meta.ViewConstantService.GetABNameByPrefabID(name);
                    }
                    var obj = go.Get(assetBundleName, name);
                    obj.transform.SetParent(_battleRoot.GetBattleFieldTransform(), false);
                    obj.GetComponent<IEntityView>().SetEntity(entity);
                    break;
            }
        }

        /// <summary>
        /// Call once: each call adds another listener entity to every battle context, and every
        /// listener receives every asset event.
        /// </summary>
        public void InitBattleContextListeners() {
            foreach (var battleName in GameConsts.BattleNameConst.BattleNames) {
                var be = Contexts.Battle(battleName).CreateEntity();
                be.AddBattleAnyAssetListener(this);
                be.isDontDestroyOnReset = true;
            }
        }

        public void PreloadUnits(System.Collections.Generic.Dictionary<string, int> unitIDCounts, string battleName, bool hideLoadingWindow = false) {
            // The loading window opens unless the caller suppresses it or the battle is
            // "IdleBattle".
            if (!hideLoadingWindow && battleName != "IdleBattle") {
                Contexts.World.CreateEntity().AddWorldEventOpenLoadingWindow(
                    "entryBattle/preloadUnits", false);
            }
            _gopc.PreloadUnits(unitIDCounts, battleName);
        }
    }
}
