/*
 * Two unique World components for the marquee: the last sync time and a queue of marquee strings,
 * each raising any-entity events when replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using System.Collections.Generic;

namespace World.IdleStack
{
    [World, Unique, Event(EventTarget.Any)]
    public class LastMarqueeTimeComponent : IComponent
    {
        public double syncTime;
    }

    [World, Unique, Event(EventTarget.Any)]
    public class MarqueeQueueComponent : IComponent
    {
        public Queue<string> marQueeQueue;
    }
}
