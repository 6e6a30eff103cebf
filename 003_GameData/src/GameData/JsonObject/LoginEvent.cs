/*
 * Login event row with a day count and an expiry day.
 */
using System;


namespace GameData.JsonObject {
[Serializable]
public class LoginEvent : BaseWithStringID {
    public int dayCount;
    public int expireDay;
}
}
