// Stand-in for the in-game debug console plugin (IngameDebugConsole.DebugLogManager): the
// component that owns the console window. No window is drawn; it keeps whether the window is open, and, as the plugin's
// console does, stays between scenes.
namespace IngameDebugConsole
{
    public class DebugLogManager : UnityEngine.MonoBehaviour
    {
        private static DebugLogManager instance;
        private bool _logWindowOpened;

        // As the plugin's console (its singleton setting, on by default): the first one stays between scenes, a later one goes.
        private void OnEnable()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else if (instance != this)
                Destroy(gameObject);
        }

        public void ShowLogWindow()
        {
            _logWindowOpened = true;
        }

        public void HideLogWindow()
        {
            _logWindowOpened = false;
        }

        public bool IsLogWindowOpened()
        {
            return _logWindowOpened;
        }
    }
}
