/// <summary>
/// Kinds of extra user-data events, numbered 0 to 9, from login through power value changes.
/// </summary>
public enum JalsaViaSDKUserExtraDataType
{
    None = 0,
    Login = 1,
    RoleCreate = 2,
    RoleLevelChange = 3,
    ExitOrLogout = 4,
    FirstEnterRoleCreateView = 5,
    FinishTask = 6,
    AchieveHonor = 7,
    RoleRename = 8,
    PowerValueChange = 9
}
