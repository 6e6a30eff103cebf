/*
 * Declares a callback taking a StartEntity, a TimeState, a loop index and four double times: pre,
 * start, end, post.
 */
using Entitas;

public interface IStartContOpenAnyTimeStateListener
{
    void OnStartContOpenAnyTimeState(StartEntity entity, Start.ContOpen.TimeState timeState, int loopIdx, double preT, double startT, double endT, double postT);
}
