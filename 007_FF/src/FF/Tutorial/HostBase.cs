/*
 * Base for hosts that hold a UIRoot. It finds the battle UI among UIRoot's parents and the main
 * lobby among its children. Each result is cached once found, and a null result is searched again
 * on the next access.
 */
using UI.MainLobby;
using UI.TutorialSupport;
using UnityEngine;

namespace FF.Tutorial
{
    public class HostBase : MonoBehaviour
    {
        [SerializeField]
        protected GameObject UIRoot;

        private IBattleUI _battleUI;
        private IMainLobbyUI _mainLobbyUI;
        
        protected IBattleUI BattleUI
        {
            get
            {
                if (_battleUI == null)
                {
                    _battleUI = UIRoot.GetComponentInParent<UIBattle>();
                }

                return _battleUI;
            }
        }

        protected IMainLobbyUI MainLobbyUI
        {
            get
            {
                if (_mainLobbyUI == null)
                {
                    _mainLobbyUI = UIRoot.GetComponentInChildren<MainLobby>();
                }

                return _mainLobbyUI;
            }
        }
    }
}
