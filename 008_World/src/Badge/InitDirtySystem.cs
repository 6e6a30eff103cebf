/*
 * Builds a Feature whose children are found by reflection. Every concrete subclass of
 * DirtySystemReactiveBase in that base type's assembly is created with the world context. Then
 * every concrete subclass of DirtySystemExecuteBase is created with no arguments. All reactive
 * children are added before any execute child, and a Feature runs its children in the order they
 * were added.
 */
using System;
using System.Linq;
using Entitas;

namespace World.Badge
{
    public sealed class InitDirtySystem : Feature
    {
        public InitDirtySystem(Contexts contexts)
        {
            {
                Type tCBMBase = typeof(DirtySystemReactiveBase);
                foreach (var t in tCBMBase.Assembly.GetTypes()
                    .Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(tCBMBase)))
                {
                    // Each subclass must have a public constructor taking the world context, or
                    // Activator.CreateInstance throws.
                    Add((DirtySystemReactiveBase)Activator.CreateInstance(t, contexts.world));
                }
            }

            {
                Type tCBMBase = typeof(DirtySystemExecuteBase);
                foreach (var t in tCBMBase.Assembly.GetTypes()
                    .Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(tCBMBase)))
                {
                    // These subclasses need a public parameterless constructor.
                    Add((DirtySystemExecuteBase)Activator.CreateInstance(t));
                }
            }
        }
    }
}
