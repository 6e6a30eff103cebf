using System.Collections.Generic;
using System.Linq;
using FF;
using ui;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UI.Tooltip;

namespace UI
{
    /// <summary>
    /// Routes the Android back key (Escape) in BattleScene to the first UI layer that should handle
    /// it. Presses are ignored outside that scene, while a loading window is open, during a story,
    /// or while any registered blockable object blocks. Otherwise an open tooltip closes first,
    /// then the last menu in the menu stack handles the press, and only when neither applies does
    /// the main tab bar handle it.
    /// </summary>
    public class AndroidBackbuttonPressedEventHandler : MonoBehaviour,
        IAddBackButtonBlockableObjectEventHandler
    {
        /// <summary>
        /// Each object is asked once per press, and the first one that reports blocking swallows
        /// the press.
        /// </summary>
        private List<IBackButtonBlockableObject> _backButtonBlockableObjects =
            new List<IBackButtonBlockableObject>();
        
        private MainTabToggleBar _mainTabToggleBar = null;
        private TooltipManager _toolTipManager = null;
        private UIStack _menuUIStack = null;
        
        
        public void SetMainTabToggleBar(MainTabToggleBar mainTabToggleBar)
        {
            _mainTabToggleBar = mainTabToggleBar;
        }
        
        /// <summary>
        /// The tooltip manager and menu stack must be set before a back press is handled in
        /// BattleScene, because both are dereferenced without null checks; the main tab bar may
        /// stay null.
        /// </summary>
        public void SetTooltipManager(TooltipManager toolTipManager)
        {
            _toolTipManager = toolTipManager;
        }
        
        public void SetMenuUIStack(UIStack menuUIStack)
        {
            _menuUIStack = menuUIStack;
        }

        public void AddBackButtonBlockableObject(IBackButtonBlockableObject obj)
        {
            _backButtonBlockableObjects.Add(obj);
        }

        private void Update()
        {
            HandleAndroidBackButton();
        }
        
        private void HandleAndroidBackButton()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (SceneManager.GetActiveScene().name != "BattleScene")
                {
                    return;
                }

                if (UIBattle.Instance.IsAnyLoadingWindowOpened())
                {
                    return;
                }

                if (GameInst.StoryPlayer.IsPlayingStory())
                {
                    return;
                }

                // The blocking check runs before the tooltip check, so a blocking object also
                // keeps tooltips from closing.
                foreach (IBackButtonBlockableObject backButtonBlockableObject in _backButtonBlockableObjects)
                {
                    if (backButtonBlockableObject.IsBlockingBackButton())
                    {
                        return;
                    }
                }
                

                if (_toolTipManager.IsTooltipOpened())
                {
                    _toolTipManager.CloseCurrentOpenedTooltip();
                    return;
                }

                // Uses LINQ's last element as the topmost menu; that entry must carry a MenuUI
                // component, and only it receives the press.
                if (_menuUIStack.Count() > 0)
                {
                    _menuUIStack.LastOrDefault().GetComponent<MenuUI>().OnAndroidBackButton();
                    return;
                }

                _mainTabToggleBar?.OnAndroidBackButton();
            }
        }

    }
}
