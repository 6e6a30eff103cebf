using System.Linq;
using Entitas;
using CO = FF.GameOpera.JsonObject.ContOpen;

namespace Start
{
    /// <summary>
    /// Follows the game opera (live-ops plan) in effect for the game time: when the hash for now changes,
    /// startGameOperaState gets the new hash, so its listeners refresh. Each content open of the game data and
    /// of that opera has its entity (StartContext.CreateOrUpdateContOpenEntity) with its time state at the game time.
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
            if (_startContext.hasStartLoginState && _startContext.startLoginState.Value == LoginState.LOGGED_IN)
                UpdateContOpens(hash, _startContext.GameTime);
        }

        void UpdateContOpens(string hash, double gameTime)
        {
            var opera = _startContext.Server.GetGameOpera(hash);
            foreach (var co in Contexts.GameData.GetList<CO>().Concat(opera?.ContOpen ?? Enumerable.Empty<CO>()))
            {
                var e = _startContext.CreateOrUpdateContOpenEntity(hash, co);
                var inst = _startContext.GetOpenInst(hash, co.Feature, co.instID, gameTime);
                var state = inst == null ? ContOpen.TimeState.None : gameTime < inst.stT ? ContOpen.TimeState.Pre : gameTime < inst.edT ? ContOpen.TimeState.Active : ContOpen.TimeState.Post;
                var now = e.startContOpenTimeState;
                if (now.TimeState != state || now.LoopIdx != (inst?.loopIdx ?? -1))
                    e.ReplaceStartContOpenTimeState(state, inst?.loopIdx ?? -1, inst?.prT ?? 0, inst?.stT ?? 0, inst?.edT ?? 0, inst?.poT ?? 0);
            }
        }
    }
}
