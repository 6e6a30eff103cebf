/*
 * A help entry for a growth topic. It sets title, description and background from a Growth record
 * and the entry's index. Its button moves to the screen chosen by the growth ID, using the bottom
 * tab bar and the village tab found by scene path. It then moves a defeated main battle to its
 * end, closes the help popup and clears its cached references.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Types.Valu;
using UI;
using ui;
using UI.MainLobby;

public class StongerItem : BaseHelp
{
    public Button goSystemBtn;
    public GameData.JsonObject.Growth needCrowth;

    private GameObject mainBar;
    private GameObject villageTb;

    public void Initialize(GameData.JsonObject.Growth crowth, HelpPopup helpPanel, int index)
    {
        needCrowth = crowth;
        _helpPanel = helpPanel;

        goSystemBtn.onClick.AddListener(GoSystem);
        SetTitle(needCrowth.Name);
        SetDes(needCrowth.Des);
        ShowBg(index);
    }

    private void GoSystem()
    {
        // The order matters: navigation runs first, while _helpPanel and the cached objects are
        // still set, and DestroyItem clears them afterwards.
        GetPanel(needCrowth.ID);
        DestroyItem();
    }

    private void GetPanel(int id)
    {
        // Scene lookups are cached and only repeated when the fields are null, on first use or
        // after DestroyItem cleared them.
        if (!mainBar) mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02");
        if (!villageTb) villageTb = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab");
        // IDs 1 and 3 both select the manage tab, and 2 and 6 both open the guild. Any other ID
        // changes no screen but still reaches CloseBattleRes.
        switch (id)
        {
            //戰力
            case 1:
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectManageToggle();
                break;
            //裝備
            case 2:
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
                // The village toggle is selected before the building button is handled, so the
                // building opens under the village tab.
                villageTb.GetComponent<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.guild);
                break;
            //技能
            case 3:
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectManageToggle();
                break;
            //招募
            case 4:
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
                villageTb.GetComponent<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.station);
                break;
            //任務
            case 5:
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
                villageTb.GetComponent<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.office);
                break;
            //裝備合成
            case 6:
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
                villageTb.GetComponent<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.guild);
                break;
            //神殿
            case 7:
                mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
                villageTb.GetComponent<UI.Village.VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.hall);
                break;
        }
        // This runs for every ID, including unmatched ones, after the navigation step.
        CloseBattleRes();
    }

    public void SetIcon()
    {
    }

    protected override void DestroyItem()
    {
        // The popup is closed before the references are dropped, because _helpPanel is needed here
        // and set to null just after.
        _helpPanel.Close();
        mainBar = null;
        _helpPanel = null;
        villageTb = null;
    }
}
