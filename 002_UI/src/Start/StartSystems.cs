/*
 * Groups the start-phase systems into one feature. Entitas runs them in the order they were added:
 * init and join first, then login, game time, network status and updates, with event systems last.
 */
using Controllers;
using FF;
using FF.Res;
using Entitas;
using Start;
using UnityEngine;
using FF.GameLog;
using FF.GameLog.LogData;

#pragma warning disable 0219

namespace Start
{
    public sealed class StartSystems : Feature
    {
        public StartSystems(Contexts contexts) : base("Start Systems")
        {
            Add(new StartInitSystem(contexts));
            Add(new JoinSystem(contexts));
            Add(new LoginSystem(contexts));
            Add(new GameTimeSystem(contexts));
            Add(new NetworkStatusSystem(contexts));
            Add(new OperaUpdateSystem(contexts));
            Add(new StartEventSystems(Contexts.Start));
        }
    }
}
