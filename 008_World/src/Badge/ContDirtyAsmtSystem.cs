/*
 * Marks assessment badges dirty when dungeon zone, achievement, quest-open or story book state
 * components are added to world entities. The collector watches four groups, the filter accepts an
 * entity carrying any of them, and Execute decides per entity which badge IDs to mark. Achievement
 * badges follow both the main dungeon zone and achievement state, story book badges follow
 * achievement or story book state, and quest badges follow the quest-open state alone.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using App = UnityEngine.Application;
using Unit = GameData.JsonObject.Unit;

namespace World.Badge
{
    public class ContDirtyAsmtSystem : DirtySystemReactiveBase
    {
        // c#asmt#achieve#done
        // c#asmt#featachi#done
        // c#asmt#nbachi#done
        // c#asmt#quest#daily#done
        // c#asmt#quest#weekly#done

        // c#asmt#storybook_lib#done
        // c#asmt#storybook#general#done
        // c#asmt#storybook#character#done
        // c#asmt#storybook#synergy#done
        // c#asmt#storybook#newbie#done
        // c#asmt#storybook#areapass#done

        public ContDirtyAsmtSystem(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // Each group is paired with the Added event at the same index in the second array.
            return new Collector<WorldEntity>(new IGroup<WorldEntity>[]
            {
                context.GetGroup(WorldMatcher.WorldMainDungeonZone),
                //  c#asmt#achieve#done
                //  c#asmt#featachi#done
                //  c#asmt#nbachi#done
                context.GetGroup(WorldMatcher.WorldAchieveAsmtState),
                //  c#asmt#quest#daily#done
                //  c#asmt#quest#weekly#done
                context.GetGroup(WorldMatcher.WorldContOpenAsmtState),
                //  c#asmt#storybook_lib#done
                //  c#asmt#storybook#general#done
                //  c#asmt#storybook#character#done
                //  c#asmt#storybook#synergy#done
                //  c#asmt#storybook#newbie#done
                context.GetGroup(WorldMatcher.WorldStoryBookState),
            }, new GroupEvent[]
            {
		        GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added,
                GroupEvent.Added
            });
        }

        protected override bool Filter(WorldEntity entity)
        {
            // An entity passes when it carries any one of the four watched components, even if it
            // was collected through a different group.
            return entity.hasWorldMainDungeonZone ||
                entity.hasWorldAchieveAsmtState ||
                entity.hasWorldContOpenAsmtState ||
                entity.hasWorldStoryBookState;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var worldEntity in entities)
            {
                // The dungeon zone component marks only the three achievement badges; an entity
                // that also has achievement state marks them again in the next block.
                if (worldEntity.hasWorldMainDungeonZone)
                {
                    Contexts.World.SetContBadgeDirty("c#asmt#achieve#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#featachi#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#nbachi#done");

                }

                // The else-if chain is evaluated in order. An entity with achieve state also gets
                // the storybook badges; the quest badges are checked separately below.
                if (worldEntity.hasWorldAchieveAsmtState)
                {
                    // Nine badges in all: the three achievement badges, then the six story book
                    // badges including areapass.
                    Contexts.World.SetContBadgeDirty("c#asmt#achieve#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#featachi#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#nbachi#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook_lib#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#general#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#character#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#synergy#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#newbie#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#areapass#done");
                }
                else if (worldEntity.hasWorldStoryBookState)
                {
                    // Reached only when the entity has story book state but no achievement state,
                    // and marks the same six story book badges as the branch above.
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook_lib#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#general#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#character#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#synergy#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#newbie#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#storybook#areapass#done");
                }

                // Independent of the branches above, so an entity with both quest-open state and
                // achievement state marks all eleven assessment badges.
                if (worldEntity.hasWorldContOpenAsmtState)
                {
                    Contexts.World.SetContBadgeDirty("c#asmt#quest#daily#done");
                    Contexts.World.SetContBadgeDirty("c#asmt#quest#weekly#done");
                }
            }
        }
    }
}
