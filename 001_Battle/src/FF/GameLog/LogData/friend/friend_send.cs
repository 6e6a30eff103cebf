/*
 * Logs a sent friend request with its type, passing the friend's nid, gnid and rsn to the shared
 * setter.
 */
namespace FF.GameLog.LogData.friend {
[System.Serializable]
public class friend_send : BaseParam<friend_send.Data>
{
    public friend_send (int type, string fNid, string fGnid, string rsn = "")
    {
        data.type = type;
        data.SetCommonData(fNid, fGnid, rsn);
    }
    

    [System.Serializable]
    public class Data : FriendData
    {
        public int type = default;
    }
}
}
