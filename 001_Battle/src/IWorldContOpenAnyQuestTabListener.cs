/*
 * Declares a callback taking a WorldEntity and a quest tab string.
 */
using Entitas;

public interface IWorldContOpenAnyQuestTabListener
{
    void OnWorldContOpenAnyQuestTab(WorldEntity entity, string value);
}
