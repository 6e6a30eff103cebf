using Entitas;

namespace Start
{
    /// <summary>
    /// Keeps startNetworkStatus up to date: networking while the game server has a request out, busy
    /// once that request has waited longer than NET_BUSY_TIME.
    /// </summary>
    public class NetworkStatusSystem : IExecuteSystem
    {
        readonly StartContext _startContext;

        public NetworkStatusSystem(Contexts contexts)
        {
            _startContext = contexts.start;
        }

        public void Execute()
        {
            if (!_startContext.hasStartBackendService)
                return;
            var server = _startContext.Server;
            var networking = server.IsSendingRequest;
            var busy = networking && server.TimeSinceRequest > NetworkStatusComponent.NET_BUSY_TIME;
            var status = _startContext.startNetworkStatus;
            if (status.Networking != networking || status.NetworkBusy != busy)
                _startContext.ReplaceStartNetworkStatus(networking, busy);
        }
    }
}
