/*
 * Re-evaluates ascend availability for player units whose availability component is marked dirty.
 * Each result is stored back with the dirty flag cleared, and at most five units are handled per
 * call.
 */
using Entitas;


namespace World.Badge
{
    // dirty flag 를 사용하여...
    // dirty true 이고, 갱신 카운트가 남아 있는 경우에만, 갱신 처리 함.
    public class UnitAscendAvailStateUpdateSystem : IExecuteSystem
    {
        const int COUNT_PER_TICK = 5;
        IGroup<WorldEntity> _unitEs;


        public UnitAscendAvailStateUpdateSystem( Contexts contexts )
        {
        }

        public void Execute()
        {
            // The player unit group is fetched lazily on the first Execute rather than in the
            // constructor.
            if ( null == _unitEs ) {
                _unitEs = Contexts.WorldUnitHelperService.GetPlayerUnits();
            }

            var cnt = COUNT_PER_TICK;
            foreach ( var e in _unitEs ) {
                if ( !e.worldUnitAscendAvail.Dirty ) {
                    continue;
                }

                e.ReplaceWorldUnitAscendAvail( false, Contexts.World.IsUnitAscendAvail( e ) );

                // Only dirty units count toward the limit. With 12 dirty units, three calls clear
                // them (5, 5, then 2).
                if ( 0 >= --cnt ) {
                    break;
                }
            }
        }
    }
}
