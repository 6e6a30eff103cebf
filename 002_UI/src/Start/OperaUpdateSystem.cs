using Entitas;

namespace Start
{
    /// <summary>
    /// Follows the game opera (live-ops plan) in effect for the game time: when the hash for now changes,
    /// startGameOperaState gets the new hash, so its listeners refresh.
    /// </summary>
    public class OperaUpdateSystem : IExecuteSystem
    {
        readonly StartContext _startContext;

        public OperaUpdateSystem(Contexts contexts)
        {
            _startContext = contexts.start;
        }

        public void Execute()
        {
            if (!_startContext.hasStartBackendService || !_startContext.hasStartGameTime)
                return;
            var hash = _startContext.GameOperaHashForNow;
            if (string.IsNullOrEmpty(hash))
                return;
            if (!_startContext.hasStartGameOperaState || _startContext.startGameOperaState.CurrHash != hash)
                _startContext.ReplaceStartGameOperaState(hash);
        }
    }
}
