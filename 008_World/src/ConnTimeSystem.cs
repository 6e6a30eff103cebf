/*
 * Adds elapsed real time to the world's connection time each frame, but only when the start
 * context's server state is Local. Each frame's elapsed time is clamped and accumulated in
 * worldConnTimeToAdd. The connection time is then rebuilt as worldHeroRecordConnTime plus
 * worldConnTimeNetPend plus that total. worldConnTimeNow is replaced only when the whole-second
 * part changes.
 */
using System;
using Entitas;
using Start;
using World;

namespace World
{
    public class ConnTimeSystem : IExecuteSystem
    {
        readonly StartContext _startContext;
        readonly WorldContext _worldContext;
        int _debugLastConnTime;
        double _lastRealTime;

        public ConnTimeSystem(Contexts contexts)
        {
            _startContext = contexts.start;
            _worldContext = contexts.world;


            // 初始化
            _debugLastConnTime = 0;
            _lastRealTime = 0;
        }

        public void Execute()
        {
            if (_startContext.startServerState.Value != ServerState.Local)
            {
                return;
            }

            // On the first run _lastRealTime is 0, so the difference is the whole time since
            // startup; the clamp below cuts it to 1 second.
            double timeSinceLastFrame = UnityEngine.Time.realtimeSinceStartup - _lastRealTime;
            _lastRealTime = UnityEngine.Time.realtimeSinceStartup;

            // 最多1s, 最小0
            timeSinceLastFrame = Math.Max(0, Math.Min(timeSinceLastFrame, 1));

            // A zero difference adds nothing, so the sum and the second check are skipped.
            if (timeSinceLastFrame > 0)
            {
                _worldContext.ReplaceWorldConnTimeToAdd(_worldContext.worldConnTimeToAdd.Value + timeSinceLastFrame);

                // worldConnTimeNow 是真正连接时间
                double curConnTime = _worldContext.worldConnTimeNow.Value;
                double newConnTime = _worldContext.worldHeroRecordConnTime.Value + _worldContext.worldConnTimeNetPend.Value + _worldContext.worldConnTimeToAdd.Value;
                // 秒级判断
                if (Math.Floor(curConnTime) != Math.Floor(newConnTime))
                {
                    _worldContext.ReplaceWorldConnTimeNow(newConnTime);
                }
            }

            int intConnTime = (int)_worldContext.worldConnTimeNow.Value;
            // _debugLastConnTime only stores the truncated value; nothing here reads it back.
            if (intConnTime != _debugLastConnTime)
            {
                _debugLastConnTime = intConnTime;
            }
        }
    }
}
