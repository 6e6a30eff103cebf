using System;
using UnityEngine.Events;

namespace UI.Arena
{
    /// <summary>
    /// Raised by ArenaOpponentList when it asks the server for a new opponent list.
    /// </summary>
    [Serializable]
    public class ArenaOpponentListRefreshEvent : UnityEvent
    {
    }

    /// <summary>
    /// Raised by ArenaOpponentList once the new opponent rows are shown.
    /// </summary>
    [Serializable]
    public class ArenaOpponentListRefreshedEvent : UnityEvent
    {
    }
}
