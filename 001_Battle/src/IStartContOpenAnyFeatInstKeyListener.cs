/*
 * Declares a callback taking a StartEntity, a feature instance key, a ContOpenFeat and an instance
 * id.
 */
using Entitas;
using FF.GameOpera.JsonObject;

public interface IStartContOpenAnyFeatInstKeyListener
{
    void OnStartContOpenAnyFeatInstKey(StartEntity entity, string featInstKey, ContOpenFeat feature, string instID);
}
