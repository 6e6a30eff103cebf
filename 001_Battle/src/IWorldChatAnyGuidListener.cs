/*
 * Declares a callback taking a WorldEntity and a chat guid string.
 */
using Entitas;

public interface IWorldChatAnyGuidListener
{
    void OnWorldChatAnyGuid(WorldEntity entity, string value);
}
