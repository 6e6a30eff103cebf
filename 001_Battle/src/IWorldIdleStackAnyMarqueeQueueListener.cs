/*
 * Declares a callback taking a WorldEntity and a Queue of marquee strings.
 */
using System.Collections.Generic;
using Entitas;

public interface IWorldIdleStackAnyMarqueeQueueListener
{
    void OnWorldIdleStackAnyMarqueeQueue(WorldEntity entity, Queue<string> marQueeQueue);
}
