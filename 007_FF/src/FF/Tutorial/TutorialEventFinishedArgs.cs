/*
 * Names the tutorial that finished in a finished event.
 */
using System;

namespace FF.Tutorial
{
    public class TutorialEventFinishedArgs : EventArgs
    {
        public String TutorialID;
    }
}
