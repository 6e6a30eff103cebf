/*
 * Base of the battle defeat windows. Awake finds the village scroll and plays the defeat animation
 * and sound; two real seconds later it shows the button panel and records a loss. The buttons open
 * unit details, village buildings or help, retry the battle, or leave for the lobby. The home and
 * partner buttons act only while the named battle's state entity is in defeat; they set a 1.5
 * second Starting-to-Lobby transition and close through LeaveForLobby. Subclasses set the battle
 * name with SetBattleName before these buttons are used.
 */
using System.Linq;
using UI.Unit;
using UI.Village;
using UnityEngine;

public class BattleDefeatResultBase_Guide : UI.T2MenuUI
{
    public bool bisloser = false;
    public GameObject buttonPanel;
    public Animator Animator;
	public GameObject defeatImgOrg;		
	public GameObject defeatImgChina;

	private GameObject _goVillageScroll;
    private string _battleName;
    private GameObject mainBar;
    private GameObject villageTb;

    protected void Awake()
    {
        _goVillageScroll = gameObject.FindDeepChild("VillageScrollVertical");

        Animator.SetTrigger("defeat");

		if(defeatImgOrg && defeatImgChina)
		{
			bool isChina = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;
			
			isChina = true;
			
			defeatImgOrg.SetActive(!isChina);
			defeatImgChina.SetActive(isChina);
		}

		Controllers.AudioController.PlaySFX("UI_LOSE");

		StartCoroutine(AnimationFinished());
    }

    System.Collections.IEnumerator AnimationFinished()
    {
        // A real-time wait, so the buttons appear even if the game's time scale is changed.
        yield return new WaitForSecondsRealtime(2f);
        buttonPanel.SetActive(true);
        // The loss count is bumped once per window, at the moment the buttons show.
        Contexts.World.SetLoseCount();
    }

    public void CloseHelpPopup()
    {
        Close();
    }

    public void SetBattleName(string battleName)
    {
        _battleName = battleName;
    }

    public void OnUnitButtonClicked()
    {
        FF.UIOpener.OpenUnitDetailInfo(go =>
        {
            var ui = go.GetComponent<UnitDetailInfo>();
            // Takes the ids of all the player's units, not only one party's, and passes the whole
            // list along.
            var list = Contexts.WorldUnitHelperService
                .GetPlayerUnits()
                .GetEntities()
                .ToList()
                .Select(e => e.id.Value).ToList();
            ui.Init("Default", list[0], list); //기본 설정이 없어서 파티맴버의 유닛0 가져오기
        });
    }

    public void OnTempleButtonClicked()
    {
        // Both objects are found by full hierarchy path on first use and then cached. Unity's null
        // check also catches objects that have been destroyed.
        if(!mainBar)
            mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02");
        if(!villageTb)
            villageTb = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab");

        // The village tab is selected first, then the building's panel is opened on it.
        mainBar.GetComponentInChildren<ui.MainTabToggleBar>().SelectVillageToggle();
        villageTb.GetComponent<VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.hall);
    }
    public void OnStationButtonClicked()
    {
        if(!mainBar)
            mainBar = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02");
        if(!villageTb)
            villageTb = GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab");

        mainBar.GetComponentInChildren<ui.MainTabToggleBar>().SelectVillageToggle();
        villageTb.GetComponent<VillageUI>().HandleVillageButton(GameEnums.VillageBuildings.station);
    }
    public void OnClickOpenHelpPanel()
    {
        FF.UIOpener.OpenMenuUI("ui_optionmenu", "HelperPopup", go =>
        {
            go.GetComponent<UI.HelpPopup>().Initialize();
        });
    }
    public void OnHomeButtonClicked()
    {
        var battleManagerE = Contexts.BattleManager(_battleName).btlMgrStateEntity;
        // Outside the defeat state the press does nothing, and this also covers the back button
        // and background click.
        if (!battleManagerE.isBtlMgrStateDefeat)
            return;

        battleManagerE.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Starting, GameEnums.BattleState.Lobby, 1.5f);
        // Each exit opens its own loading overlay and hands that ID to LeaveForLobby, which closes
        // it again.
        FF.UIOpener.OpenLoadingUI("ArenaBattle/ArenaBattleDefeatResult");
        LeaveForLobby("ArenaBattle/ArenaBattleDefeatResult");
    }

    public void OnRetryButtonClicked()
    {
        // A restart request marked as by-user is raised on the battle's context, and the window
        // closes without waiting for it.
        Contexts.BattleManager(_battleName).CreateEntity().ReplaceBtlMgrProxyRestart(new BtlMgr.Proxy.RestartReason(BtlMgr.Proxy.RestartReason.ReasonT.ByUser));
        Close();
    }

    public void OnPartnerButtonClicked()
    {
        var battleManagerE = Contexts.BattleManager(_battleName).btlMgrStateEntity;
        if (!battleManagerE.isBtlMgrStateDefeat)
            return;

        battleManagerE.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Starting, GameEnums.BattleState.Lobby, 1.5f);
        FF.UIOpener.OpenLoadingUI("MainScreen/Boutique/BoutiqueInven");
        LeaveForLobby("MainScreen/Boutique/BoutiqueInven");
        // After leaving, the main tab bar switches to the manage tab.
        UIBattle.Instance.GetMainTabToggleBar().SelectManageToggle();
    }

    /// <summary>
    /// The transition to the lobby (its teardown) finds the battle already over and switched off: the window shows on
    /// the battle's finish answer (the arena's screen opens it there), so no battle system takes the transition. The
    /// window leaves for the lobby itself: it closes the overlay it opened, then itself, which takes its battle screen
    /// with it (the screen closes on its CloseEvent); the main tab shows the idle battle again.
    /// </summary>
    void LeaveForLobby(string loadingID)
    {
        FF.UIOpener.CloseLoadingUI(loadingID);
        Close();
    }

    public override void OnAndroidBackButton()
    {
        OnHomeButtonClicked();
    }

    public override void OnBackgroundClickedEvent(object sender, System.EventArgs args)
    {
        OnHomeButtonClicked();
    }
}
