/*
 * Defines one-shot World requests: a fade, and opening or closing a loading window. The generated
 * cleanup system destroys the whole entity carrying any of them, so each request must be created
 * again to fire again.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;
using FF.Types.Valu;
using FF.Res;

namespace World.Event
{
    [WorldAttribute, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)]
    public class FadeComponent : IComponent
    {
        public bool FadeOut;
        public string BattleName;
    }

    /// <summary>
    /// The third argument is the event priority; open (1) and close (2) get distinct values, which
    /// fixes the order of their generated event systems.
    /// </summary>
    [WorldAttribute, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any, EventType.Added, 1)]
    public class OpenLoadingWindow : IComponent 
    {
        public string OpenerID;
        public bool FullCover;
    }

     [WorldAttribute, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any, EventType.Added, 2)]
    public class CloseLoadingWindow : IComponent
    {
        public string OpenerID;
    }
}
