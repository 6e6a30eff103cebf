/*
 * Declares events for a tutorial being ignored, finishing, or hitting an exception. Each event is
 * paired with a trigger method that raises it.
 */
using System;
using System.Runtime.CompilerServices;

namespace FF.Tutorial
{
    public interface IEventBus
    {
        event EventHandler IgnoreTutorialEvent;
        event EventHandler<TutorialEventFinishedArgs> TutorialFinishedEvent;
        event EventHandler<ExceptionOccuredEventArgs> ExceptionOccuredEvent;
        void TriggerIgnoreTutorialEvent(object sender, EventArgs args);
        void TriggerTutorialFinishedEvent(object sender, TutorialEventFinishedArgs args);
        void TriggerExceptionOccuredEvent(object sender, ExceptionOccuredEventArgs args);

        /// <summary>
        /// In this overload, the compiler fills filePath and lineNumber from the calling site, so
        /// callers pass only sender and message.
        /// </summary>
        void TriggerExceptionOccuredEvent(object sender, string message, [CallerFilePath] string filePath = "",
            [CallerLineNumber] int lineNumber = 0);
    }
}
