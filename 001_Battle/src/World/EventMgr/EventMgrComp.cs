/*
 * Stores state for six event kinds in the World context. Each kind has a string ID component with
 * a primary entity index and a data component, and four kinds also have an int Today counter. The
 * index gives a generated lookup by event ID. Two entities carrying the same ID value under one
 * component make that index throw. All data components raise Any events when added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;
using FF.Types.Valu;
using FF.Res;
using static FF.Res.EventMgr;

namespace World.EventMgr
{
    /// <summary>
    /// Like LoginEventEventID, this key has no Event attribute, so adding or replacing only the ID
    /// notifies no listener.
    /// </summary>
    [WorldAttribute]
    public class ConnTimeEventEventIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class ConnTimeEventComponent : IComponent
    {
        /// <summary>
        /// ConnTimeEvent is a nested type of EventMgr, reached through the using static directive,
        /// as are the other data types below.
        /// </summary>
        public ConnTimeEvent Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class ConnTimeEventTodayComponent : IComponent
    {
        /// <summary>
        /// No range is checked here. Any listeners run on every replace, even when the new number
        /// equals the old one.
        /// </summary>
        public int Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class DailyEventEventIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class DailyEventComponent : IComponent
    {
        public DailyEvent Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class DailyEventTodayComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class EventAchieveAsmtIDComponent : IComponent
    {
        /// <summary>
        /// Achieve entities have their own index, so an ID must be unique only among entities
        /// carrying this component.
        /// </summary>
        [PrimaryEntityIndex]
        public string Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class EventAchieveAsmtFinishedComponent : IComponent
    {
        /// <summary>
        /// The Any event fires when the flag is added or replaced, not when the component is
        /// removed.
        /// </summary>
        public bool Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class EventBoardEventIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class EventBoardComponent : IComponent
    {
        public EventBoard Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class EventBoardTodayComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class IAREventEventIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }
    
    [WorldAttribute, Event(EventTarget.Any)]
    public class IAREventComponent : IComponent
    {
        public IAREvent Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class IAREventTodayComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute]
    public class LoginEventEventIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class LoginEventComponent : IComponent
    {
        public LoginEvent Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public class LoginEventTodayComponent : IComponent
    {
        public int Value;
    }
}
