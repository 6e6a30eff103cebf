/*
 * Carries three tutorial events: ignore, finished, and exception. Each Trigger method invokes its
 * event directly. The string overload of TriggerExceptionOccuredEvent builds the arguments from
 * the message and the caller's file and line, and reports the bus itself as the sender.
 */
using System;
using System.Runtime.CompilerServices;

namespace FF.Tutorial
{
    public class EventBus : IEventBus
    {
        public event EventHandler IgnoreTutorialEvent;

        public event EventHandler<TutorialEventFinishedArgs> TutorialFinishedEvent;
        
        public event EventHandler<ExceptionOccuredEventArgs> ExceptionOccuredEvent;

        /// <summary>
        /// Each event starts with one no-op handler. That keeps the delegate non-null, so the
        /// Trigger methods can invoke it with no subscribers without a NullReferenceException.
        /// </summary>
        public EventBus()
        {
            IgnoreTutorialEvent = null;
            IgnoreTutorialEvent += (sender, args) => { };

            TutorialFinishedEvent = null;
            TutorialFinishedEvent += (sender, args) => { };

            ExceptionOccuredEvent = null;
            ExceptionOccuredEvent += (sendar, args) => { };
        }

        public void TriggerIgnoreTutorialEvent(object sender, EventArgs args)
        {
            IgnoreTutorialEvent(sender, args);
        }

        public void TriggerTutorialFinishedEvent(object sender, TutorialEventFinishedArgs args)
        {
            TutorialFinishedEvent(sender, args);
        }

        public void TriggerExceptionOccuredEvent(object sender, ExceptionOccuredEventArgs args)
        {
            ExceptionOccuredEvent(sender, args);
        }

        /// <summary>
        /// When filePath and lineNumber are omitted, C# fills them from the calling site through
        /// the Caller attributes.
        /// </summary>
        public void TriggerExceptionOccuredEvent(object sender, string message, [CallerFilePath]string filePath = "",
            [CallerLineNumber]int lineNumber = 0)
        {
            ExceptionOccuredEvent(this, new ExceptionOccuredEventArgs
            {
                Message = message, 
                FileName = filePath, 
                LineNumber = lineNumber
            });
        }
    }
}
