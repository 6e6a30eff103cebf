/// <summary>
/// Role data for SDK reports. SendUserDataReport and PayNJSDK send its role, server, level, money
/// and VIP fields as strings, and SendUserDataReportNJSDK uses dataType as the report kind.
/// InitUserDataReport replaces these defaults with its own values.
/// </summary>
public class JalsaViaSDKUserExtraData
{
    public int dataType;
   
    public string roleID;
    public string roleName;
    public int roleLevel;
    public string serverID = "1";
    public string serverName = "哆唻A梦";
    public long roleCTime;
    public long professionID;
    public string profession = "无";
    public long power;
    public long moneyNum;
    public int vip;
    public long roleLevelIMTime;
    public string gender = "无";
    public string partyID = "0";
    public string partyName = "无";
    public string partyRoleID = "0";
    public string partyRoleName = "无";


    public string chapter;
    public long pointValue;
    public string friendList;
    public string taskId;
    public string taskName;
    public string taskStatus;

    public string honorId;
    public string honorName;
}
