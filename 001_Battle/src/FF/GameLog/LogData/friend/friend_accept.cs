/*
 * Logs an accepted friend request with its type, passing the friend's nid, gnid and rsn to the
 * shared setter.
 */
namespace FF.GameLog.LogData.friend {
[System.Serializable]
public class friend_accept : BaseParam<friend_accept.Data>
{
    public friend_accept (int type, string fNid, string fGnid, string rsn = "")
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
