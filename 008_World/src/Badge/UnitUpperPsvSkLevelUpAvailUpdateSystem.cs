/*
 * Keeps the upper passive skill level-up flag current on player units and flags the unit list
 * badge when any flag was recomputed. Each changed unit entity is recomputed on its own. A change
 * to the inventory entity holding the item named by UNIT_UPPER_PSV_SK_ITEM_ID instead recomputes
 * every player unit.
 */
using System.Collections.Generic;
using Entitas;


namespace World.Badge
{
    // 유닛 / 아이템 정보가 변경되면 상위 패시브 스킬 레벨업 가능 여부를 갱신 시킴.
    public class UnitUpperPsvSkLevelUpAvailUpdateSystem : ReactiveSystem<WorldEntity>
    {
        public UnitUpperPsvSkLevelUpAvailUpdateSystem( Contexts contexts )
            : base( contexts.world )
        {
        }


        protected override ICollector<WorldEntity> GetTrigger( IContext<WorldEntity> context )
        {
            return new Collector<WorldEntity>( new[] {
                context.GetGroup( WorldMatcher.WorldUnitGuid ),
                context.GetGroup( WorldMatcher.WorldGDUnit ),
                context.GetGroup( WorldMatcher.WorldUnitFollowLevel ),
                context.GetGroup( WorldMatcher.WorldUnitUpperPassiveSkillLevel ),
                context.GetGroup( WorldMatcher.WorldInvenItemCount ),
            }, new[] { GroupEvent.Added, GroupEvent.Added, GroupEvent.Added, GroupEvent.Added, GroupEvent.Added } );
        }


        protected override bool Filter( WorldEntity entity )
        {
            return (entity.hasWorldUnitGuid && entity.hasWorldGDUnit) ||
                   entity.hasWorldInvenItemCount;
        }


        protected override void Execute( List<WorldEntity> entities )
        {
            // The constant is read once per batch and compared against inventory item ids below.
            string npcItemId = Contexts.GetConstant<string>( "UNIT_UPPER_PSV_SK_ITEM_ID" );

            var dirty = false;
            var needUpdateSelf = false;
            foreach ( var e in entities ) {
                if ( e.hasWorldUnitGuid && e.hasWorldGDUnit ) {
                    e.ReplaceWorldUnitUpperPassiveSkillLevelUpAvail( e.IsUnitUpperPassiveSkillLevelUpAvail() );
                    dirty = true;
                }

                // Filter admits any entity with an item count, but only one whose item id equals
                // the constant triggers the full refresh. Other inventory changes are collected
                // and then ignored here.
                if ( e.hasWorldInvenItemID && e.worldInvenItemID.Value == npcItemId ) {
                    needUpdateSelf = true;
                }
            }

            if ( needUpdateSelf ) {
                // With no player units, dirty keeps whatever value the first loop gave it.
                foreach ( var known in Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities() ) {
                    known.ReplaceWorldUnitUpperPassiveSkillLevelUpAvail( known.IsUnitUpperPassiveSkillLevelUpAvail() );
                    dirty = true;
                }
            }

            // The badge is flagged once per batch, after every recomputation, not once per unit.
            if ( dirty ) {
                Contexts.World.SetContBadgeDirty( "c#unit#list#uppsvsk#lvup_avail" );
            }
        }
    }
}
