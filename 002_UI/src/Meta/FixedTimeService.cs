 
 /*
  * Time service with a fixed timeline: both rate getters return 1, both setters ignore their
  * value, and every frame step is 1/30 second, about 0.0333.
  */
 namespace Meta
 {
     public class FixedTimeService : ITimeService
     {
         public void SetTimeRate(float value)
         {
         }
 
         public float GetTimeRateForTest()
         {
             return 1f;
         }
 
         public void SetTimeRateForTest(float value)
         {
         }
 
         public float GetTimeRate()
         {
             return 1f;
         }
 
         public float GetDeltaTime()
         {
             return 1f / 30f;
         }
     }
 }
