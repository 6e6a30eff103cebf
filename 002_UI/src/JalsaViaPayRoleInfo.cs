/*
 * Plain data holder for role, server, money and VIP fields; partyRoleName starts as 无.
 */
using UnityEngine;

/// <summary>
/// 用于上传信息，可以传是官方支付，目前固定传
/// </summary>
public class JalsaViaPayRoleInfo
{


    public string roleID;
    public string roleName;
    public int roleLevel;
    public string serverName;
    public long moneyNum;
    public int vip;

    public string partyRoleName = "无";

}
