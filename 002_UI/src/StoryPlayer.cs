/*
 * Shows story prefabs on top of the battle scene, started from UI code (LoadAndPlayStory,
 * LoadAndPlayStories) or from battle-manager events received through the two listener interfaces.
 * Each story goes through the same steps: load its asset bundles, load the prefab in a coroutine,
 * then PlayStory creates the instance, redirects cameras and screen space, forces the time rate
 * and hides the main canvas. FinishStory undoes those changes and destroys the instance.
 * _storyPlayerBusy refuses new requests from the start of loading, and
 * _storyIDInPlay/_storyInPlay/_storyAutoFinish/_storyFromMainBattle describe the instance on
 * screen. Stories flagged fromMainBattle report their end by creating an input entity, and their
 * teardown is done later in OnBtlMgrEventAnyStoryFinishPending rather than at once.
 */
using FFScene;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Events;

using Views;
using Views.Battle;
using Meta;
using Sound;
using Start;
using Controllers;
using UI;
using Utilities;


/// <summary>
/// Implements both battle-manager listener interfaces so that Start can register this component for
/// story-start and story-finish-pending events.
/// </summary>
public class StoryPlayer : MonoBehaviour, IBtlMgrAnyStoryStartedListener, IBtlMgrEventAnyStoryFinishPendingListener
{
    /// <summary>
    /// Turned off while a story that hides the field battle is playing; when the field stays
    /// visible, its BattleFieldCameraBase is given the story's screen space instead. FinishStory
    /// restores either change.
    /// </summary>
    public Camera MainBattleCamera;
    /// <summary>
    /// Hidden by every PlayStory call that finds a StoryController, and shown again in FinishStory.
    /// </summary>
    public Canvas MainRootCanvas;


    /// <summary>
    /// Set before any asynchronous loading starts, so a request that arrives during the load gets
    /// cbFinished(false). It is cleared in the completion callbacks.
    /// </summary>
    bool                _storyPlayerBusy = false;


    /// <summary>
    /// Compared by FinishStory, which ignores any id other than this one.
    /// </summary>
    string              _storyIDInPlay = null;
    GameObject          _storyInPlay = null;
    bool                _storyAutoFinish = false;
    bool                _storyFromMainBattle = false;
    /// <summary>
    /// Time rate captured by PlayStory and put back by FinishStory. There is only one slot, so
    /// FinishStory must run before the next PlayStory or the original rate is lost; the sequence
    /// path and the finishPrevious path both call it first.
    /// </summary>
    float               _gameSpeed;

    #region Lifecycle

    void Awake()
    {
        // Stores this instance in FF.GameInst.StoryPlayer; OnDestroy clears it so that field does
        // not keep pointing at a destroyed component.
        FF.GameInst.StoryPlayer = this;
    }

    void OnDestroy()
    {
        FF.GameInst.StoryPlayer = null;
    }

    void Start()
    {
        // The listeners sit on a new entity in the "MainBattle" battle-manager context. That
        // entity is flagged isDontDestroyOnReset.
        BattleManagerEntity storyStarter = Contexts.BattleManager("MainBattle").CreateEntity();
        storyStarter.AddBtlMgrAnyStoryStartedListener(this);
        storyStarter.AddBtlMgrEventAnyStoryFinishPendingListener(this);

        storyStarter.isDontDestroyOnReset = true;

        _storyPlayerBusy = false;
    }

    #endregion


    // public

    public bool IsPlayingStory()
    {
        // Returns true during bundle and prefab loading as well, not only while an instance is on
        // screen.
        return _storyPlayerBusy;
    }

    public bool IsPlayingStoryAutoFinish()
    {
        return _storyPlayerBusy && _storyInPlay != null && _storyAutoFinish;
    }

    public bool IsPlayingStoryTutoBattle()
    {
        // Matches the one case where PlayStory sets the time rate to 1.5: a main-battle story that
        // does not auto-finish.
        return _storyPlayerBusy && _storyInPlay != null && !_storyAutoFinish && _storyFromMainBattle;
    }


    #region Load story

    /// <summary>
    /// Coroutine, so it must be run with StartCoroutine. It polls the load every frame, then takes
    /// the asset from a Resources or an AssetBundle request. The callback gets null when no
    /// GameObject came back; otherwise it gets a PrefabAsset labelled "[Story]/" plus the id, e.g.
    /// "[Story]/abc".
    /// </summary>
    public IEnumerator LoadStoryPrefab(
        string storyID,
        UnityAction<PrefabAsset> callback)
    {
        AsyncOperation asyncOp = Contexts.Meta.AssetService.LoadAssetPrefabAsync(UnityResourceHelper.GetStoryABName(storyID), storyID);
        while (asyncOp.isDone == false)
        {
            yield return null;
        }

        GameObject prefab = null;
        if (asyncOp as ResourceRequest != null)
        {
            prefab = (asyncOp as ResourceRequest).asset as GameObject;
        }
        else if (asyncOp as AssetBundleRequest != null)
        {
            prefab = (asyncOp as AssetBundleRequest).asset as GameObject;
        }

        callback?.Invoke(prefab != null ? new PrefabAsset(prefab, "[Story]/" + storyID) : null);
    }

    /// <summary>
    /// Loads the ids one after another by yielding each request. An entry is added for every id,
    /// even when no GameObject came back, so the callback's list keeps the same count and order as
    /// storyIDs.
    /// </summary>
    public IEnumerator LoadStoryPrefabs(
        List<string> storyIDs,
        UnityAction<List<PrefabAsset>> callback)
    {
        List<PrefabAsset> prefabs = new List<PrefabAsset>();

        foreach (string storyID in storyIDs)
        {
            AsyncOperation asyncOp = Contexts.Meta.AssetService.LoadAssetPrefabAsync(UnityResourceHelper.GetStoryABName(storyID), storyID);
            yield return asyncOp;

            GameObject prefab = null;
            if (asyncOp as ResourceRequest != null)
            {
                prefab = (asyncOp as ResourceRequest).asset as GameObject;
            }
            else if (asyncOp as AssetBundleRequest != null)
            {
                prefab = (asyncOp as AssetBundleRequest).asset as GameObject;
            }

            prefabs.Add(new PrefabAsset(prefab, "[Story]/" + storyID));
        }

        callback?.Invoke(prefabs);
    }

    /// <summary>
    /// Maps the story ids to bundle names. After the bundles load, unused assets are unloaded, and
    /// only then is cbFinished called.
    /// </summary>
    void LoadAssetBundlesForStory(
        List<string> storyIds,
        UnityAction cbFinished)
    {
        List<string> abNames = UnityResourceHelper.GetStoryABNames(storyIds);
        Contexts.Meta.AssetService.CallLoadAssetBundle(abNames, delegate
        {
            FF.GameInst.GOPC.UnloadUnusedAssets();
            cbFinished();
        });
    }

    /// <summary>
    /// Unloading is started with an empty completion callback, so callers go on without waiting for
    /// it.
    /// </summary>
    void UnloadAssetBundlesForStory(List<string> storyIds)
    {
        List<string> abNames = UnityResourceHelper.GetStoryABNames(storyIds);
        Contexts.Meta.AssetService.CallUnloadAssetBundle(abNames, delegate
        {

        });
    }
    #endregion


    #region Auto play

    /// <summary>
    /// Plays several stories back to back, each with autoFinish true and fromMainBattle false. The
    /// SFX region and BGM state are saved here and restored once the whole sequence ends.
    /// cbFinished receives whether the last story played was skipped.
    /// </summary>
    public void LoadAndPlayStories(
        List<string> storyIDs,
        UnityAction<bool>
        cbFinished)
    {
        if (_storyPlayerBusy)
        {
            cbFinished?.Invoke(false);
            return;
        }

        // The previous region is returned so the completion callback can switch back to it.
        string oldSFXRegion = AudioController.SwitchSFXToRegion("Story");
        BGMPlayer.Instance.SavePlayingInfo();
        _storyPlayerBusy = true;

        FF.UIOpener.OpenLoadingUI("StoryLoading");

        // The loading UI stays open until the bundles for all ids have loaded.
        LoadAssetBundlesForStory(storyIDs, delegate
        {
            FF.UIOpener.CloseLoadingUI("StoryLoading");

            PlayStoriesInSequence(storyIDs, delegate(bool lastStorySkipped)
            {
                // The busy flag is cleared before cbFinished runs, so the callback may start
                // another story.
                _storyPlayerBusy = false;
                UnloadAssetBundlesForStory(storyIDs);
                FF.GameInst.GOPC.UnloadUnusedAssets();
                cbFinished(lastStorySkipped);
                AudioController.SwitchSFXToRegion(oldSFXRegion);
                // Runs after FinishStory has switched the BGM to "IdleBattle", so the saved music
                // replaces that choice.
                BGMPlayer.Instance.LoadPlayingInfo();
            }, false);
        });
    }

    /// <summary>
    /// Recursive: each call plays storyIDs[0] and, when that story ends, calls itself again with
    /// the rest of the list. Trace with ["a","b"]: a plays; if it is not skipped, the next call
    /// gets ["b"]; b plays and ends, the next call gets [], which runs FinishStory for b and then
    /// cbFinished(false). If a is skipped, the next call gets [] with true, and b never plays.
    /// </summary>
    void PlayStoriesInSequence(
        List<string> storyIDs,
        UnityAction<bool> cbFinished,
        bool lastStorySkipped = false)
    {
        // With an empty list the last instance is still on screen, because each story is torn down
        // only when the next call runs.
        if (storyIDs.Count == 0)
        {
            if (_storyInPlay)
            {
                FinishStory(_storyIDInPlay);
            }

            cbFinished(lastStorySkipped);
            return;
        }

        // The current story shows its ending-loading state while the next prefab loads.
        if (_storyInPlay)
        {
            var dialogueControl = _storyInPlay.GetComponent<DialogueControl>();
            if (dialogueControl != null)
            {
                dialogueControl.ShowEndingLoading();
            }
        }

        var storyID = storyIDs[0];
        StartCoroutine(LoadStoryPrefab(storyID, delegate(PrefabAsset prefab)
        {
            // The previous story is destroyed only after the next prefab is ready, just before the
            // new instance is created.
            if (_storyInPlay)
            {
                FinishStory(_storyIDInPlay);
            }

            PlayStory(storyID, prefab, true, false, delegate(bool skipped)
            {
                var nextStoryIDs = new List<string>();
                // A skip ends the sequence: the next call receives an empty list.
                if (!skipped)
                {
                    nextStoryIDs = new List<string>(storyIDs);
                    nextStoryIDs.RemoveAt(0);
                }

                PlayStoriesInSequence(nextStoryIDs, cbFinished, skipped);
            });
        }));
    }

    #endregion


    // attached to ui

    public void LoadAndPlayStory(
        string storyID,
        bool autoFinish,
        bool fromMainBattle,
        UnityAction<bool> cbFinished = null)
    {
        // Requests that arrive while any story is loading or playing are refused at once with
        // cbFinished(false).
        if (_storyPlayerBusy)
        {
            cbFinished?.Invoke(false);
            return;
        }

        // Set before the bundle load starts, so a second call made during loading is refused.
        _storyPlayerBusy = true;

        FF.UIOpener.OpenLoadingUI("StoryLoading", true);
        var storyIDs = new List<string>();
        storyIDs.Add(storyID);
        LoadAssetBundlesForStory(storyIDs, delegate
        {
            StartCoroutine(
                LoadStoryPrefab(storyID, delegate(PrefabAsset prefab)
                {
                    FF.UIOpener.CloseLoadingUI("StoryLoading");

                    // If the prefab failed to load, the busy flag is cleared and nothing is
                    // played.
                    if (prefab == null)
                    {
                        _storyPlayerBusy = false;
                        return;
                    }

                    PlayStory(storyID, prefab, autoFinish, fromMainBattle, delegate(bool skipped)
                    {
                        // A main-battle story is not torn down here. An input entity carrying the
                        // id and the skipped flag is created, and the instance stays until
                        // OnBtlMgrEventAnyStoryFinishPending calls FinishStory.
                        if (fromMainBattle)
                        {
                            Contexts.Input.CreateEntity().AddFFInputStoryFinished(storyID, fromMainBattle, skipped);
                        }
                        else
                        {
                            // Outside the main battle, the story is finished and its bundle
                            // unloaded at once.
                            FinishStory(storyID);

                            List<string> unloadStoryIDs = new List<string>();
                            unloadStoryIDs.Add(storyID);
                            UnloadAssetBundlesForStory(unloadStoryIDs);
                            FF.GameInst.GOPC.UnloadUnusedAssets(); // for play overstory in story mode
                        }

                        // Cleared in both branches, so in the main-battle case IsPlayingStory
                        // returns false while the instance is still shown.
                        _storyPlayerBusy = false;
                        cbFinished?.Invoke(skipped);
                    });
                }));
        });
    }

    /// <summary>
    /// Creates the instance under this component's parent. It then changes cameras, time rate and
    /// canvas, records the story state, and hooks cbFinished to the StoryController's OnFinished
    /// event. FinishStory reverses all of this.
    /// </summary>
    void PlayStory(
        string storyID,
        PrefabAsset prefab,
        bool autoFinish,
        bool fromMainBattle,
        UnityAction<bool> cbFinished)
    {
        var storyInPlay = prefab.CreateInst(transform.parent);
        storyInPlay.SetActive(true);
        var storyController = storyInPlay.GetComponent<StoryController>();
        // Without a StoryController, the method returns before any camera, canvas, time-rate or
        // state change, and cbFinished is not hooked.
        if (storyController == null)
        {
            return;
        }

        // override battle field camera
        var storyCam = storyInPlay.GetComponentInChildren<BattleFieldCameraStory>();
        var bgView = storyInPlay.GetComponentInChildren<BattleBackgroundView>();
        // The camera override is applied only when the story contains both a story camera and a
        // background view.
        if(storyCam && bgView)
        {
            bgView.SetBattleFieldCameraOverride(storyCam);
        }

        // The battle's rate is saved, and the story then runs at rate 1 whatever the battle speed
        // was. For example, a battle at 2 plays its story at 1 and returns to 2 in FinishStory.
        _gameSpeed = Contexts.Meta.TimeService.GetTimeRate();
        Contexts.Meta.TimeService.SetTimeRate(1f);

        // disable the main battle camera
        if (!storyController.ShowFieldBattle)
        {
            // With the field battle hidden, the main camera is switched off, and the story's own
            // field camera uses the story's "MainCanvas/Chat/ScreenSpace".
            MainBattleCamera.enabled = false;

            BattleFieldCameraBase battlefieldCam = storyInPlay.transform.GetComponentInChildren<BattleFieldCameraBase>();
            Transform screenSpace = storyInPlay.transform.Find("MainCanvas/Chat/ScreenSpace");
            if (battlefieldCam != null && screenSpace != null)
            {
                battlefieldCam.SetScreenSpace(screenSpace.GetComponent<UIScreenSpace>());
            }
        }
        else
        {
            // With the field battle shown, the main camera stays on, and its field camera is
            // pointed at the story's screen space until FinishStory hands back
            // UIBattle.Instance.ScreenSpace.
            BattleFieldCameraBase battlefieldCam = MainBattleCamera.GetComponent<BattleFieldCameraBase>();
            Transform screenSpace = storyInPlay.transform.Find("MainCanvas/Chat/ScreenSpace");
            if (battlefieldCam != null && screenSpace != null)
            {
                battlefieldCam.SetScreenSpace(screenSpace.GetComponent<UIScreenSpace>());
            }

            if(autoFinish == false && fromMainBattle)
            {
                Contexts.Meta.TimeService.SetTimeRate(1.5f);
            }
        }

        // disable the game UI canvas
        MainRootCanvas.enabled = false;

        // State is recorded only after the setup above, and FinishStory reads these fields to undo
        // it.
        _storyIDInPlay = storyID;
        _storyInPlay = storyInPlay;
        _storyAutoFinish = autoFinish;
        _storyFromMainBattle = fromMainBattle;

        // OnFinished passes a skipped flag to the callback. ForceAutoFinishStory fires it with
        // true.
        storyController.OnFinished.AddListener(cbFinished);
    }

    /// <summary>
    /// Does nothing when no story is on screen or when storyID is not the one playing. For example,
    /// a finish-pending event for "a" while "b" is shown leaves "b" untouched.
    /// </summary>
    void FinishStory(string storyID)
    {
        if(_storyInPlay == null)
        {
            return;
        }

        if(_storyIDInPlay != storyID)
        {
            return;
        }

        // recover back camera
        if (!_storyInPlay.GetComponent<StoryController>().ShowFieldBattle)
        {
            // The camera switched off in PlayStory is turned back on.
            MainBattleCamera.enabled = true;
        }
        else
        {
            BattleFieldCameraBase battlefieldCam = MainBattleCamera.GetComponent<BattleFieldCameraBase>();
            if (battlefieldCam != null)
            {
                // The field camera's screen space goes back to the battle UI's screen space.
                battlefieldCam.SetScreenSpace(UIBattle.Instance.ScreenSpace);
            }
        }


        // recover the game UI canvas
        MainRootCanvas.enabled = true;

        GameObject.Destroy(_storyInPlay);
        _storyIDInPlay = null;
        _storyInPlay = null;
        // The rate saved by PlayStory is restored.
        Contexts.Meta.TimeService.SetTimeRate(_gameSpeed);
        // The BGM is switched to "IdleBattle" after every finished story.
        BGMPlayer.Instance.PlayBattleBGM("IdleBattle");
    }

    /// <summary>
    /// Acts only on auto-finish stories. A main-battle story is reported as skipped through an
    /// input entity. Any other story fires its own OnFinished(true), which the PlayStory callbacks
    /// treat as a skip; in a sequence, that ends the sequence.
    /// </summary>
    public void ForceAutoFinishStory()
    {
        if(_storyInPlay != null && _storyAutoFinish)
        {
            if (_storyFromMainBattle)
            {
                Contexts.Input.CreateEntity().AddFFInputStoryFinished(_storyIDInPlay, _storyFromMainBattle, true);
            }
            else
            {
                _storyInPlay.GetComponent<StoryController>().OnFinished.Invoke(true);
            }
        }
    }

    /// <summary>
    /// With finishPrevious, the playing story is replaced directly: there is no bundle load and no
    /// busy check, and the request is dropped if nothing is on screen. Without it, the normal
    /// LoadAndPlayStory path is used.
    /// </summary>
    public void OnBtlMgrAnyStoryStarted(BattleManagerEntity entity, string storyID, bool finishPrevious, bool autoFinish)
    {
        if (finishPrevious)
        {
            if(_storyInPlay == null)
            {
                return;
            }

            var dialogueControl = _storyInPlay.GetComponent<DialogueControl>();
            if (dialogueControl != null)
            {
                dialogueControl.ShowEndingLoading();
            }

            StartCoroutine(LoadStoryPrefab(storyID, delegate(PrefabAsset prefab)
            {
                // The current story is torn down just before the replacement is created, after the
                // new prefab has loaded.
                FinishStory(_storyIDInPlay);
                // Set again here, because LoadAndPlayStory may already have cleared it for a
                // main-battle story that is still on screen.
                _storyPlayerBusy = true;
                PlayStory(storyID, prefab, autoFinish, true, delegate(bool skipped)
                {
                    // _storyFromMainBattle was set to true by the PlayStory call above.
                    Contexts.Input.CreateEntity().AddFFInputStoryFinished(storyID, _storyFromMainBattle, skipped);
                    _storyPlayerBusy = false;
                });
            }));
        }
        else
        {
            LoadAndPlayStory(
                storyID,
                autoFinish,
                true);
        }
    }

    public void OnBtlMgrEventAnyStoryFinishPending(BattleManagerEntity entity, string storyID)
    {
        // The pending component is removed before the story is torn down.
        entity.RemoveBtlMgrEventStoryFinishPending();

        FinishStory(storyID);
        // Teardown for main-battle stories: destroy the instance, clear the busy flag, then unload
        // that story's bundle.
        _storyPlayerBusy = false;

        List<string> unloadStoryIDs = new List<string>();
        unloadStoryIDs.Add(storyID);
        UnloadAssetBundlesForStory(unloadStoryIDs);
        FF.GameInst.GOPC.UnloadUnusedAssets(); // for play overstory in story mode
    }

    // story hack
    public void StoryCh03_SwapClingWithErika()
    {
        // Finds the first world-unit entities whose id_s equals each literal id. Their guids are
        // then passed to a battle swap input on "MainBattle", in the order erika then cling.
        var collection = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid);
        var clingGuid = collection.AsEnumerable().FirstOrDefault(ue => (string)ue.worldGDUnit.GDUnit.id_s == "CLING_CLASSIC");
        var erikaGuid = collection.AsEnumerable().FirstOrDefault(ue => (string)ue.worldGDUnit.GDUnit.id_s == "ERIKA_CLASSIC");

        Contexts.Input.CreateEntity().AddFFInputBattleSwap("MainBattle", erikaGuid.id.Value, clingGuid.id.Value);
    }
}
