/// <summary>
/// Component that receives long values for maximum and current HP and shield HP.
/// </summary>
public interface IHealthPointComp
{
    void ChangeMaxHP(long value);
    void ChangeCurHP(long value);

    void ChangeMaxShieldHP(long value);
    void ChangeCurShieldHP(long value);
}
