/*
 * Drives the battle scene's flying-gold effects and its launch-state and error handling. When a
 * scene loads while the start launch state is ChangeBattleScene, the state advances to
 * PendBattleResource. A server error feedback event either reboots through the battle UI or quits
 * the app. Flying icons are taken from the MainBattle UI pool, tweened toward a target rect with
 * DOTween and tracked with a countdown, and Update returns each one to the pool when its time runs
 * out. ClearFlyingGolds returns gold icons early, and OnDisable destroys whatever is still
 * tracked.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

using Entitas;
using DG.Tweening.Core;
using FENVOLIA.Unity;
using FENVOLIA.Backend;

public class BattleSceneController : MonoBehaviour
{
    /// <summary>
    /// Pairs a pooled object with the cache key it must be returned under and the seconds remaining
    /// before Update returns it.
    /// </summary>
    class GameObjTimed
    {
        public string IDForCache;
        public GameObject GO;
        public float TimeLeft;
    }

    GameObject      _boardGoldUIForBattle;
    GameObjectPoolController _gopc;
    List<GameObjTimed>          _listGameObjTimeds;

    void OnEnable()
    {
        Debug.Log("SceneChange - BattleSceneController - OnEnabled");
        SceneManager.sceneLoaded += OnSceneLoaded;
        Contexts.Start.Server.OnL1ErrorUserFeedback.AddListener(OnNetErrorUserFeedback);
        // The pool controller is read from FF.GameInst, where GameObjectPoolController.Awake
        // registers itself, so this must run after that Awake.
        _gopc               = FF.GameInst.GOPC;
        _listGameObjTimeds = new List<GameObjTimed>();
    }

    void OnDisable()
    {
        Contexts.Start.Server.OnL1ErrorUserFeedback.RemoveListener(OnNetErrorUserFeedback);
        // Objects still in flight are destroyed here rather than returned to the pool.
        foreach (var gfd in _listGameObjTimeds)
        {
            Destroy(gfd.GO);
        }

    }

    void OnApplicationPause(bool paused)
    {
    }


    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("SceneChange - BattleSceneController - OnSceneLoaded");

        var start = Contexts.sharedInstance.start;
        // Only a load during ChangeBattleScene advances the state; loads in any other state leave
        // it unchanged.
        if (start.startLaunchState.Value == Start.LaunchState.ChangeBattleScene)
        {
            start.ReplaceStartLaunchState(Start.LaunchState.PendBattleResource);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Walks backwards so RemoveAt(i) never shifts an entry that is still to be visited.
        for (int i = _listGameObjTimeds.Count - 1; i >= 0; --i)
        {
            var gfd = _listGameObjTimeds[i];
            if (gfd.TimeLeft > 0)
            {
                gfd.TimeLeft -= Time.deltaTime;
            }

            // Kept separate from the countdown so that an entry added with zero or negative time
            // is returned on its first Update.
            if (gfd.TimeLeft <= 0)
            {
                // Returned under the prefab path it was fetched with in ShowFlyingValuFrom, so Get
                // and Return use the same key.
                _gopc.GetPool("MainBattle", GameObjectPoolController.Pool.UI).Return(gfd.IDForCache, gfd.GO);
                _listGameObjTimeds.RemoveAt(i);
            }
        }
    }

    public void ShowFlyingGoldFromBattle(Vector3 startPos, float moveTime)
    {
        RectTransform baseRectTf = _boardGoldUIForBattle.GetComponent<RectTransform>();
        // Gold has no rise phase (appearTime 0), so the icon flies straight from startPos to the
        // board in moveTime seconds.
        ShowFlyingValuFrom(baseRectTf, "Common/FlyingGold", startPos, 0f, moveTime);
    }

    private void ShowFlyingValuFrom(RectTransform baseRectTf, string prefabPath, Vector3 startPos, float appearTime, float moveTime)
    {
        var go = _gopc.GetPool("MainBattle", GameObjectPoolController.Pool.UI).Get("ui", prefabPath);
        go.transform.SetParent(baseRectTf.transform);

        var   faRect = go.GetComponent<RectTransform>();
        faRect.position = startPos;

        Sequence seq = DOTween.Sequence();

        // With a positive appearTime the icon first rises by its own sizeDelta height, then flies
        // to the target.
        if (appearTime > 0f)
        {
            var pos = new Vector3(startPos.x, startPos.y + faRect.sizeDelta.y * 1f, startPos.z);
            seq.Append(DOTween.To(() => faRect.position, x => faRect.position = x, pos, appearTime));
        }

        // The target position is copied when the tween is built, so later movement of the target
        // rect does not retarget the icon.
        seq.Append(DOTween.To(() => faRect.position, x => faRect.position = x, baseRectTf.position, moveTime));

        GameObjTimed gft = new GameObjTimed();
        gft.IDForCache   = prefabPath;
        gft.GO           = go;
        // The extra 0.01 s makes the return happen after the sequence ends: appearTime 0 and
        // moveTime 0.5 give 0.51 s.
        gft.TimeLeft     = (appearTime + moveTime) + 0.01f;
        _listGameObjTimeds.Add(gft);
    }

    public void ClearFlyingGolds()
    {
        for (int i = _listGameObjTimeds.Count - 1; i >= 0; --i)
        {
            var gfd = _listGameObjTimeds[i];
            // Only entries from the gold prefab path are returned; other timed objects keep
            // counting down in Update.
            if (gfd.IDForCache.Equals("Common/FlyingGold"))
            {
                _gopc.GetPool("MainBattle", GameObjectPoolController.Pool.UI).Return(gfd.IDForCache, gfd.GO);
                _listGameObjTimeds.RemoveAt(i);
            }
        }
    }

    #region comm comp

    private void OnNetErrorUserFeedback(string errType)
    {
        // When a battle UI exists, the game is rebooted through it; otherwise the app quits.
        if (UIBattle.Instance)
        {
            UIBattle.Instance.RebootGame();
            return;
        }
        AppHelper.Quit();
    }

    #endregion
}
