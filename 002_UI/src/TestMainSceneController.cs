/*
 * Test main menu scene: Awake creates the menu UI prefab as a child, connects its three buttons to
 * scene changes, and lets the play bot press Start Game. _sceneFinished makes sure only the first
 * of these actions, whether from a button or the bot, starts a scene change.
 */
using UnityEngine;
using FFScene;
using Start;
using FENVOLIA.Unity.PlayBot;

public class TestMainSceneController : MonoBehaviour
{
    /// <summary>
    /// Never reset, so every action after the first one is ignored.
    /// </summary>
    bool _sceneFinished;

    void Awake()
    {
        _sceneFinished = false;

        // The UI prefab is created synchronously in Awake, so its buttons exist before the
        // listeners are added.
        GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "MainScreen/TestMainSceneUI").CreateInst(transform);
        TestMainSceneUI mainUI = go.GetComponent<TestMainSceneUI>();
        mainUI.StartGame.onClick.AddListener(() => GotoNext());
        mainUI.GoToTitle.onClick.AddListener(() =>
        {
            if (_sceneFinished)
                return;

            _sceneFinished = true;
            SceneHelper.Instance.StartSceneChange(gameObject.scene, "LoadingScene");
        });
        mainUI.TestScene1.onClick.AddListener(() =>
        {
            if (_sceneFinished)
                return;

            _sceneFinished = true;
            SceneHelper.Instance.StartSceneChange(gameObject.scene, "TestScene_UIGridScroll");
        });

        // The bot step waits in a coroutine, so Awake does not block.
        StartCoroutine(StepBotWhenShown());
    }

    /// <summary>
    /// Lets the play bot drive this menu once it is shown (the scene change that brings it in has finished, as for a
    /// player's press); the "TouchNext" run acts like pressing Start Game.
    /// </summary>
    System.Collections.IEnumerator StepBotWhenShown()
    {
        yield return new WaitWhile(() => SceneHelper.Instance.SceneLoading);
        FF.GameInst.BotManager.Step("TestMainSceneReady", null, (runID, data) =>
        {
            if (runID == "TouchNext")
                GotoNext();
        });
    }

    void GotoNext()
    {
        if (_sceneFinished)
            return;

        _sceneFinished = true;

        LoadBattleScene();
    }

    void LoadBattleScene()
    {
        // The launch state is set to PlayScene and the world UI-listener flag is set false and
        // then true, before the change to "BattleScene" starts.
        Contexts.Start.ReplaceStartLaunchState(LaunchState.PlayScene);
        Contexts.World.isWorldListenerUI = false;
        Contexts.World.isWorldListenerUI = true;
        SceneHelper.Instance.StartSceneChange(gameObject.scene, "BattleScene");
    }
}
