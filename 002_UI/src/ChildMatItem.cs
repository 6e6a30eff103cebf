/*
 * A clickable row inside a material help entry. A click reads the resource's GoSystem key and
 * selects the matching lobby tab or village building through objects found by fixed scene paths.
 * It then closes the owning help popup and, if the main battle is defeated, moves it from Failed
 * to End. The popup reference and the resource come from Initialize, which must run before any
 * click.
 */
using UnityEngine;
using UI;
using ui;
using UnityEngine.UI;

public class ChildMatItem : MonoBehaviour
{
    public Text childMatName;
    public Button goMatBtn;

    private GameData.JsonObject.Resource resData;
    private HelpPopup baseHelpPanel;


    private GameObject mainBar;

    public void Initialize(GameData.JsonObject.Resource resource, int index, HelpPopup helpPanel)
    {
        baseHelpPanel = helpPanel;
        resData = resource;
        childMatName.text = resData.Name;
        // Each call adds another listener, so calling Initialize twice on one row would make one
        // click run GoMatSystem twice.
        goMatBtn.onClick.AddListener(GoMatSystem);
    }

    private void GoMatSystem()
    {
        var goSystem = resData.GoSystem;

        // Keys that match no case, as well as "exploreDungen", navigate nowhere but still fall
        // through to close the popup below.
        switch (goSystem)
        {
            case "outlineReward":
                // Each case finds its target by a fixed scene path. Renaming or moving any object
                // in that hierarchy makes Find return null and the click throw. The lobby's main tab is
                // shown first: under another tab its object is inactive, and Find skips it.
                GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02").GetComponentInChildren<MainTabToggleBar>().SelectMainToggle();
                mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/Main/ProgressMap");
                mainBar.GetComponentInChildren<UI.MainLobby.ProgressMapManager>().OnClickRewardBox();
                break;
            case "expedition":
                mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02");
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectWorldToggle();
                break;
            case "gemShop":
                GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02").GetComponentInChildren<MainTabToggleBar>().SelectMainToggle();
                mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/Main");
                UI.MarketButton market = mainBar.GetComponentInChildren<UI.MarketButton>();
                
                // Unity's bool conversion is false when no MarketButton is found under the lobby's
                // Main object, and by default GetComponentInChildren skips inactive children. In
                // that case a toast is shown instead of opening the shop.
                if(market)
                {
                    market.OnClick();
                }
                else
                {
                    FF.UIOpener.OpenToastMessage("商店还未开放");
                }
                break;
            case "lostStore":
                mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02");
                var villageTb = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab");
                // The village tab toggle is selected before HandleVillageButton runs, so the
                // building screen opens under the village tab rather than the current one.
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
                villageTb.GetComponent<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.market);
                break;
          
            case "station":
                mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02");
                var villageTb2 = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab");
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
                villageTb2.GetComponent<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.station);
                break;
            case "exploreDungen":
                break;
        }

        // This runs after every branch, including unknown keys, so a click always dismisses the
        // help popup.
        baseHelpPanel.Close();
        CloseBattleRes();
    }

    protected void CloseBattleRes()
    {
        // This is the same rule as BaseHelp.CloseBattleRes, repeated here because this class
        // derives from MonoBehaviour, not BaseHelp: only a defeated "MainBattle" manager gets the
        // Failed-to-End transition, with 1.5f passed as its last argument.
        var mgrE = Contexts.BattleManager("MainBattle").btlMgrStateEntity;
        if (!mgrE.isBtlMgrStateDefeat) return;

        mgrE.ReplaceBtlMgrStateTransition(
            GameEnums.BattleState.Failed,
            GameEnums.BattleState.End,
            1.5f
        );
    }
}
