/*
 * Declares a callback taking a WorldEntity and a FF.Res.ContOpen.QuestPoint value.
 */
using Entitas;
using FF.Res;

public interface IWorldContOpenAnyQuestPointListener
{
    void OnWorldContOpenAnyQuestPoint(WorldEntity entity, FF.Res.ContOpen.QuestPoint value);
}
