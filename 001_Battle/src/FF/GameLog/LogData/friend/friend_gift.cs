/*
 * Logs a gift sent to friends. The amount and rsn come from the constructor, and AddFriendData
 * appends each recipient as a friend_data. IsEmptyFriend is true until at least one recipient has
 * been added.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.friend {
[System.Serializable]
public class friend_gift : BaseParam<friend_gift.Data>
{
    public friend_gift (int amt, string rsn = "")
    {
        data.amt = amt;
        data.rsn = rsn;
    }
    
    public void AddFriendData(string nid, string gnid) {
        data.friend_data.Add(new friend_data(nid, gnid));
    }
    
    public bool IsEmptyFriend() {
        return 0 >= data.friend_data.Count;
    }
    

    [System.Serializable]
    public class Data : PlayerGameData
    {
        public int amt = default;
        public List<friend_data> friend_data = new List<friend_data>();
    }
}

[System.Serializable]
public class friend_data {
    public string nid = default;
    public string gnid = default;

    public friend_data(string nid, string gnid)
    {
        this.nid = nid;
        this.gnid = gnid;
    }
}
}
