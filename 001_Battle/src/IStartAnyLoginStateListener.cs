/*
 * Declares a callback taking a StartEntity, a Start.LoginState and the accompanying LoginRes.
 */
using Entitas;
using FF.Res;

public interface IStartAnyLoginStateListener
{
    void OnStartAnyLoginState(StartEntity entity, Start.LoginState value, LoginRes loginRes);
}
