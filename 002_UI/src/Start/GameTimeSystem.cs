/*
 * Each frame once the server state is READY, sets the start game time to the estimated server time
 * plus the user's time slip. The game time is left unchanged until an estimate exists.
 */
using Entitas;
using UnityEngine;

namespace Start
{
    public class GameTimeSystem : IExecuteSystem
    {
        readonly StartContext _startContext;

        public GameTimeSystem(Contexts contexts)
        {
            _startContext = contexts.start;
        }

        public void Execute()
        {
            if (_startContext.startServerState.Value != ServerState.READY)
            {
                return;
            }
            if (_startContext.hasStartEstimatedServerTime)
            {
                double serverTime = _startContext.startEstimatedServerTime.Value;
                // A missing slip counts as zero, so an estimate of 1000.0 with no slip gives game
                // time 1000.0, and a slip of 5.0 gives 1005.0.
                double timeSlip = _startContext.hasStartUserTimeSlip ? _startContext.startUserTimeSlip.Value : 0.0;
                _startContext.ReplaceStartGameTime(serverTime + timeSlip);
            }
        }
    }
}
