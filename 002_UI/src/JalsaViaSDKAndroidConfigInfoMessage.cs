/*
 * Config values from the SDK's GetConfigInfo callback. JsonUtility fills them, OnGetConfigInfo
 * copies them into PubKey, channel, subchannel and Mid, and ToString prints one labelled field per
 * line.
 */
using System.Text;

public class JalsaViaSDKAndroidConfigInfoMessage
{
    public string Pubkey;
    public string ChannelId;
    public string Acid;
    public string DevicedId;
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("Pubkey;      " + Pubkey + "\t\n");
        sb.Append("ChannelId;  " + ChannelId + "\t\n");
        sb.Append("Acid;       " + Acid + "\t\n");
        sb.Append("DevicedId;  " + DevicedId + "\t\n");
        return sb.ToString();
    }
}
