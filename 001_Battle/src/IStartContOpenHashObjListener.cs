/*
 * Declares a callback taking a StartEntity, a hash string and its ContOpen object.
 */
using Entitas;
using FF.GameOpera.JsonObject;

public interface IStartContOpenHashObjListener
{
    void OnStartContOpenHashObj(StartEntity entity, string hash, ContOpen obj);
}
