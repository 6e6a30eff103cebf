/// <summary>
/// JSON shape of an SDK callback; callbackType picks the handler.
/// </summary>
public class JalsaViaSDKAndroidCallBackMessage
{
    public string callbackType;
    public string code;
    public string msg;
    public string arg0;
    public string arg1;
    public string arg2;
}
