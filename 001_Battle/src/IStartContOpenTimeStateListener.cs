/*
 * Declares a callback taking a StartEntity, a TimeState, a loop index and four double times.
 */
using Entitas;

public interface IStartContOpenTimeStateListener
{
    void OnStartContOpenTimeState(StartEntity entity, Start.ContOpen.TimeState timeState, int loopIdx, double preT, double startT, double endT, double postT);
}
