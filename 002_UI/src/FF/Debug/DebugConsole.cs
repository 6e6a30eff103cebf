using UnityEngine;

namespace FF.Debug
{
    /// <summary>
    /// The test builds' debug console object of the scene; EntitasSystem hands it the game's contexts
    /// once they are set up, so the console acts on the same World as the game.
    /// </summary>
    public class DebugConsole : MonoBehaviour
    {
        public Contexts _contexts;
    }
}
