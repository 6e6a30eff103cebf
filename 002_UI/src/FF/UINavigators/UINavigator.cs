/*
 * Navigation commands that send the UI to a fixed place through one Execute call. Each subclass
 * first clears the modal UI stack and then the menu UI stack by raising events through
 * GameInst.EventManager. It then either selects a main tab on UIBattle's toggle bar or opens the
 * village station menu and initializes its TrainStation.
 */
using FF;
using UI.Village.TrainStation;
using UnityEngine;

namespace FF.UINavigators
{
    public abstract class UINavigator
    {
        /// <summary>
        /// Callers can hold any subclass as a UINavigator and call Execute without knowing which
        /// screen it opens.
        /// </summary>
        public abstract void Execute();
    }

    public class M1UINavigator : UINavigator
    {
        public override void Execute()
        {
            // Both stacks are cleared before switching, so no earlier modal or menu is left open
            // over the chosen tab.
            GameInst.EventManager.TriggerEvent<IClearModalUIStackEventHandler>((handler, data) => handler.ClearModalUIStack());
            GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>((handler, data) => handler.ClearMenuUIStack());
            UIBattle.Instance.GetMainTabToggleBar().SelectMainToggle();
        }
    }

    public class M2UINavigator : UINavigator
    {
        public override void Execute()
        {
            GameInst.EventManager.TriggerEvent<IClearModalUIStackEventHandler>((handler, data) => handler.ClearModalUIStack());
            GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>((handler, data) => handler.ClearMenuUIStack());
            // Same as M1UINavigator except that it selects the manage toggle instead of the main
            // one.
            UIBattle.Instance.GetMainTabToggleBar().SelectManageToggle();
        }
    }

    public class M3UINavigator : UINavigator
    {
        public override void Execute()
        {
            GameInst.EventManager.TriggerEvent<IClearModalUIStackEventHandler>((handler, data) => handler.ClearModalUIStack());
            GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>((handler, data) => handler.ClearMenuUIStack());
            // The callback gets the opened GameObject, which needs a TrainStation component. The
            // bool that Initialize passes back is ignored.
            UIOpener.OpenMenuUI("ui_villagestation", "VillageStation", (GameObject go) =>
            {
                go.GetComponent<TrainStation>().Initialize((bool res) => { });
            });
        }
    }

}
