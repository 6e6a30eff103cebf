/*
 * Holds a message with the source file and line it came from.
 */
using System;

namespace FF.Tutorial
{
    public class ExceptionOccuredEventArgs : EventArgs
    {
        public String Message;
        public String FileName;
        public int LineNumber;
    }
}
