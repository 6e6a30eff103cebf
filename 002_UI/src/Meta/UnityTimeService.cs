using UnityEngine;

namespace Meta
{
    /// <summary>
    /// Game time on the engine's clock: the frame's delta time scaled by the time rate, and a separate
    /// rate that tests may set.
    /// </summary>
    public class UnityTimeService : ITimeService
    {
        float _timeRate = 1f;
        float _timeRateForTest = 1f;

        public void SetTimeRate(float value)
        {
            _timeRate = value;
        }

        public float GetTimeRateForTest()
        {
            return _timeRateForTest;
        }

        public void SetTimeRateForTest(float value)
        {
            _timeRateForTest = value;
        }

        public float GetTimeRate()
        {
            return _timeRate;
        }

        public float GetDeltaTime()
        {
            return Time.deltaTime * _timeRate * _timeRateForTest;
        }
    }
}
