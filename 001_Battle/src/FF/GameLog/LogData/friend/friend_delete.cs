/*
 * Logs a removed friend through the shared setter, with rsn defaulting to empty.
 */
namespace FF.GameLog.LogData.friend {
[System.Serializable]
public class friend_delete : BaseParam<FriendData>
{
    public friend_delete (string fNid, string fGnid, string rsn = "")
    {
        data.SetCommonData(fNid, fGnid, rsn);
    }
}
}
