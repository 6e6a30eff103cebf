/*
 * Shows or hides the alchemist house screen. Showing it starts the rush of an in-house village
 * master if one is among its children. Hiding it clears the new-added mark on all inventory items.
 * A button opens the monster card sell popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.AlchemistHouse
{
    public class AlchemistHouse : MonoBehaviour {

        public AnimationButton BackButton;

        public GameObject OpenAlchemistHouseGuideButton;
        public GameObject AlchemistHouseGuideHelpText;
         
        public void Show(bool value)
        {
            gameObject.SetActive(value);
            if (value)
            {
                // The master is optional: when no child carries the component, showing the screen
                // only activates it.
                UI.Village.VillageMasterInHouse villageMasterInHouse = GetComponentInChildren<UI.Village.VillageMasterInHouse>();
                if (villageMasterInHouse)
                {
                    villageMasterInHouse.StartRush();
                }
            }

            else
            {
                // Runs on hide, so new marks stay visible for the whole visit.
                Contexts.World.UnsetNewAddedForAllInvenItems();
            }
        }

        public void OnClickOpenMonsterCardSellPopupButton()
        {
            FF.UIOpener.OpenMenuUI(
                "AlchemistHouse/MonsterCardSellPopup",
                (GameObject go) =>
                {
                    // Init runs only once the popup's prefab has loaded, giving the popup a fresh
                    // empty selection.
                    go.GetComponent<MonsterCardSellPopup>().Init();
                });
        }
        
    }
}
