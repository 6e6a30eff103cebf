/*
 * Serializable data deriving from FuncResBase that holds a list of activities. Each activity
 * carries an id, six timestamps stored as doubles, an int dd, a list of task entries (a string id
 * with a long count) and a list of received ints.
 */
using System.Collections.Generic;

namespace FF.Res
{
	[System.Serializable]
	public class ActivityList: FuncResBase
	{
        public List<Activity> activityList;

        [System.Serializable]
        public class Activity
        {
            public int id;
            public double startTime;
            public double endTime;
            public double lastTime;
            public double triggerTime;
            public double triggerEndTime;
            public int dd;
            public List<ActInfo> task;
            public List<int> receive;

            [System.Serializable]
            public class ActInfo
            {
                public string id;
                public long num;
            }
        }
    }
}
