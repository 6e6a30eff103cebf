using System;

using Tables;

namespace GameData.JsonObject {
[Serializable]
public class LoginEvent : BaseWithStringID {
    public int dayCount;
    public int expireDay;
}
}
