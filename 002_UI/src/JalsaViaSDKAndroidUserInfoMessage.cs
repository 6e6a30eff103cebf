/*
 * User info parsed by JsonUtility from the arg0 of a GetUserInfo callback; OnGetUserInfo reads its
 * Uid.
 */
using System.Text;

public class JalsaViaSDKAndroidUserInfoMessage
{
    public string Uid;
    public string Actoken;
    public string Phone;
    public string Token;
    public int SafeLevel;
    public int Fcm;

    /// <summary>
    /// Builds one labelled line per field, each ending with a tab and a newline.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("Uid;      " + Uid + "\t\n");
        sb.Append("Actoken;      " + Actoken + "\t\n");
        sb.Append("Phone;        " + Phone + "\t\n");
        sb.Append("Token;        " + Token + "\t\n");
        sb.Append("SafeLevel;    " + SafeLevel + "\t\n");
        sb.Append("Fcm;          " + Fcm + "\t\n");
        return sb.ToString();
    }
}
