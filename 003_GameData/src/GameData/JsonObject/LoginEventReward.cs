/*
 * One day's reward for a login event. StaticSetupTableCache groups the rows by eventID, so all
 * rewards of one event come from a single sub-list.
 */
using System;
using FF.Types.Valu;
using System.Collections.Generic;

namespace GameData.JsonObject {
[Serializable]
public class LoginEventReward : BaseGenWithStringID<LoginEventReward> {
    public string eventID;
    public int day;
    public List<ValuObj> rewValus;

    public override void StaticSetupTableCache(DataTable<LoginEventReward> dt) {
        foreach( var loginReward in dt.GetRows() ) {
            dt.GetSubList(loginReward.eventID).Add(loginReward);
        }
    }
}
}
