// Stand-in for the in-game debug console plugin (IngameDebugConsole.DebugLogManager): the
// component that owns the console window. No window is drawn; it keeps whether the window is open.
namespace IngameDebugConsole
{
    public class DebugLogManager : UnityEngine.MonoBehaviour
    {
        private bool _logWindowOpened;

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
