/*
 * World-context content-opening data. Entities are found by OpenID or QuestTab through their
 * primary indexes. Assessment state and assessment counts are separate components with events on
 * their own entity. Mission count, play count, quest tab and quest point notify Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.ContOpen
{
    [World]
    [Event(EventTarget.Any)]
    public class AsmtMisCntComponent : IComponent
    {
        public long Value;
    }

    [World]
    [Event(EventTarget.Self)]
    public class AsmtStateComponent : IComponent
    {
        public GameEnums.AsmtState AsmtState;
    }

    /// <summary>
    /// The counts sit apart from AsmtState, so replacing the counts does not raise the state's
    /// event, and replacing the state does not raise the counts' event.
    /// </summary>
    [World]
    [Event(EventTarget.Self)]
    public class AsmtCountComponent : IComponent
    {
        public long CurrCnt;
        public long MaxCnt;
    }

    [World]
    public class OpenIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World]
    [Event(EventTarget.Any)]
    public class PlayCountComponent : IComponent
    {
        public int Value;
    }

    [World]
    [Event(EventTarget.Any)]
    public class QuestTabComponent : IComponent
    {
        /// <summary>
        /// This key is both indexed and evented: each tab string has one entity, and Any listeners
        /// hear when it is added or replaced.
        /// </summary>
        [PrimaryEntityIndex]
        public string Value;
    }

    [World]
    [Event(EventTarget.Any)]
    public class QuestPointComponent : IComponent
    {
        public FF.Res.ContOpen.QuestPoint Value;
    }
}
