/*
 * Declares a callback taking a StartEntity, a hash string and the matching ContOpen object.
 */
using Entitas;
using FF.GameOpera.JsonObject;

public interface IStartContOpenAnyHashObjListener
{
    void OnStartContOpenAnyHashObj(StartEntity entity, string hash, ContOpen obj);
}
