/// <summary>
/// Implementers report whether an account level-up is currently possible.
/// </summary>
public interface IAccountLevelUpCheckable
{
    bool IsPossibleAccountLevelUp();
}
