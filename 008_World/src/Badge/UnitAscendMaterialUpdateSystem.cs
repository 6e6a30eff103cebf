/*
 * Watches unit, game-data and party changes. When a changed unit can act as an ascend material or
 * base, or a changed entity belongs to the default party, it marks every player unit that is an
 * ascend base as dirty. UnitAscendAvailStateUpdateSystem then consumes those dirty flags,
 * recomputing availability a few units per tick.
 */
using System.Collections.Generic;
using Entitas;


namespace World.Badge
{
    // 카드 승급 메인에서, 메인 유닛이 되었는지 판별하고, 해당 필요한 정보를 갱신 시킨다.
    public class UnitAscendMaterialUpdateSystem : ReactiveSystem<WorldEntity>
    {
        public UnitAscendMaterialUpdateSystem( Contexts contexts )
            : base( contexts.world )
        {
        }


        protected override ICollector<WorldEntity> GetTrigger( IContext<WorldEntity> context )
        {
            return new Collector<WorldEntity>( new[] {
                context.GetGroup( WorldMatcher.WorldUnitGuid ),
                context.GetGroup( WorldMatcher.WorldGDUnit ),
                context.GetGroup( WorldMatcher.WorldConfNewAdded ),
                context.GetGroup( WorldMatcher.WorldPartyUnitEids )
            }, new[] { GroupEvent.Added, GroupEvent.Added, GroupEvent.Added, GroupEvent.Added } );
        }


        /// <summary>
        /// A unit must carry both its guid and game data before its ascend role can be read in
        /// Execute.
        /// </summary>
        protected override bool Filter( WorldEntity entity )
        {
            return (entity.hasWorldUnitGuid && entity.hasWorldGDUnit) ||
                   entity.hasWorldPartyUnitEids;
        }


        protected override void Execute( List<WorldEntity> entities )
        {
            var needUpdate = false;

            // One qualifying entity is enough to refresh all base units, so the loop stops at the
            // first match.
            foreach ( var e in entities ) {
                if ( e.hasWorldUnitGuid && e.hasWorldGDUnit ) {
                    if ( e.worldGDUnit.GDUnit.IsAscendMaterial || e.worldGDUnit.GDUnit.IsAscendBase ) {
                        needUpdate = true;
                        break;
                    }
                }
                if (e.hasWorldPartyID) {
                    if (e.worldPartyID.Value == GameEnums.PartyType.Default.ToString ()) {                    
                        needUpdate = true;
                        break;
                    }
                }                
            }

            if ( needUpdate ) {
                // 메인 카드(승급 베이스) 갯수가 변경되었을 수 있으므로, 다른 재료 카드 여부 계산도 갱신 시킴
                foreach ( var known in Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities() ) {
                    if ( known.worldGDUnit.GDUnit.IsAscendBase ) {
                        var value = known.worldUnitAscendAvail.Avail;
                        // The current Avail is kept, so the displayed state holds until the
                        // throttled recalculation runs; the true Dirty flag queues the unit for
                        // that recalculation.
                        known.ReplaceWorldUnitAscendAvail( true, value ); // enforce to update
                    }
                }
            }
        }
    }
}
