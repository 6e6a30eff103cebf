/*
 * Gets and sets a time rate and a separate ForTest rate, and reports delta time.
 */
namespace Meta
{
    public interface ITimeService
    {
        void SetTimeRate(float value);
        float GetTimeRateForTest();
        void SetTimeRateForTest(float value);
        float GetTimeRate();
        float GetDeltaTime();
    }
}
