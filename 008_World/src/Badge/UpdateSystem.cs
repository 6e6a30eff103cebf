/*
 * Keeps the count numbers shown on badges up to date. Initialize creates every concrete
 * ContBadgeManager in the base type's assembly by reflection and maps each of its target IDs to
 * that manager. It then asks each manager to mark its targets dirty. Execute takes the entities
 * whose dirty flag is true and recounts each one through the manager mapped to its target ID. It
 * writes the count and clears the flag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Entitas;

namespace World.Badge
{
    public class UpdateSystem : ReactiveSystem<WorldEntity>, IInitializeSystem
    {
        readonly List<ContBadgeManager> _contBadgeManagers = new List<ContBadgeManager>();
        /// <summary>
        /// Later registrations win when two managers list the same target ID, because the
        /// dictionary indexer overwrites.
        /// </summary>
        void RegisterContBadgeManager(ContBadgeManager cbManager)
        {
            _contBadgeManagers.Add(cbManager);
            foreach (string tID in cbManager.TargetIDs)
                _targetIDsToManagers[tID] = cbManager;
        }
        readonly Dictionary<string, ContBadgeManager> _targetIDsToManagers = new Dictionary<string, ContBadgeManager>();

        public UpdateSystem(Contexts contexts) : base(contexts.world)
        {
        }

        public void Initialize()
        {
            {
                Type tCBMBase = typeof(ContBadgeManager);
                foreach (var t in tCBMBase.Assembly.GetTypes()
                    .Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(tCBMBase)))
                {
                    RegisterContBadgeManager((ContBadgeManager)Activator.CreateInstance(t));
                }
            }
            // Runs only after every manager is registered, so any entity flagged dirty here finds
            // its manager in the map.
            foreach (var cbManager in _contBadgeManagers)
            {
                cbManager.SetDirtyTargetIDs();
            }
        }


        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldBadgeContDirty);
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Only a true flag passes, so an entity whose flag is replaced with false in Execute
            // is collected again but ignored.
            return entity.hasWorldBadgeContDirty && entity.worldBadgeContDirty.Value;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // Reads the target ID without a has-check, so a dirty entity must carry one.
                string tID = e.worldBadgeTargetID.Value;
                if (_targetIDsToManagers.TryGetValue(tID, out ContBadgeManager manager))
                {
                    // CalcContNum adds into this counter by reference, so it starts at zero for
                    // each entity.
                    int num = 0;
                    manager.CalcContNum(tID, ref num);
                    // Replacing the count only when it differs avoids firing listeners on
                    // unchanged values. For example, a stored 3 and a new 3 leave the entity
                    // untouched.
                    if (!e.hasWorldBadgeContNum || e.worldBadgeContNum.Value != num)
                    {
                        e.ReplaceWorldBadgeContNum(num);
                    }
                    // Cleared only when a manager is found. An entity whose target ID has no
                    // manager keeps its flag true.
                    e.ReplaceWorldBadgeContDirty(false);
                }
            }
        }
    }
}
