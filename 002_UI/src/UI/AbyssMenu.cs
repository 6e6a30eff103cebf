/*
 * Abyss tower menu. From the world's cleared abyss and floor, it works out which abyss and floor
 * come next, then refreshes the buff buttons, a pooled 3D floor view rendered into a RawImage, the
 * name, the floor panels and the challenge and next-abyss buttons. Init is the single refresh
 * point: it runs at Start, on any world abyss change, and after the server accepts a move to the
 * next abyss. The challenge button and the post-battle flow open AbyssLobby for the computed abyss
 * and floor, and the buff-select and reset popups lead back into buff selection while the world
 * reports a buff is due. Floor views are borrowed from and returned to a stack on GameInst, so
 * instances outlive this menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controllers;
using FF;
using FF.Res;
using FF.Events;
using GameData;
using GameData.JsonObject;
using Meta;
using Sound;
using UI.Abyss;
using UI.AbyssMenuComponent;
using UI.ButtonComponents;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI
{
    public class AbyssMenu : T1MenuUI, IWorldInfiDgnAnyAbyssListener, IAbyssBattleClearEventHandler
    {
        // ==
        // Event handlers

        public void OnWorldInfiDgnAnyAbyss(WorldEntity entity, int number, int level)
        {
            // Ignores the event arguments and re-reads the number and level from the world
            // component.
            Init(Contexts.World.worldInfiDgnAbyss.Number, Contexts.World.worldInfiDgnAbyss.Level);
        }

        // ==
        // UI Event Handlers

        /// <summary>
        /// OnClickBack
        /// </summary>
        public void OnClickBack()
        {
            // Stops any inserted sound effect and switches back to the expedition music before
            // closing.
            AudioController.StopNowPlayingInsertSFX();
            BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION);

            Close();
        }

        /// <summary>
        /// Labels the floor panels around floorNumber: panel i shows floorNumber - 2 + i, so five
        /// panels with floorNumber 5 read floors 3 to 7.
        /// </summary>
        public void UpdateFloorPanels(int floorNumber)
        {
            // Uses the next-challenge abyss number; after the final abyss is cleared that number
            // has no row, and the row with id 1 supplies the level count.
            var gdRoomAbyss = Contexts.Meta.GD.GetList<RoomAbyss>().Where(item => item.abyssNo == _abyssNumber).FirstOrDefault();

            var levelCount = 0;
            if (gdRoomAbyss != null)
            {
                levelCount = gdRoomAbyss.levelCount;
            }
            else
            {
                gdRoomAbyss = Contexts.Meta.GD.Get<RoomAbyss>(1);
                levelCount = gdRoomAbyss.levelCount;
            }
            for (int i = 0; i < FloorPanels.Count; i++)
            {
                var panel = FloorPanels[i];
                var text = panel.GetComponentInChildren<Text>();
                var panelFloorNumber = floorNumber - 2 + i;

                // Panels for floors below 1 or above the level count get every behaviour disabled,
                // their Text included, so they stop rendering; e.g. floorNumber 1 disables the
                // panels for floors -1 and 0.
                foreach (var behaviour in panel.GetComponentsInChildren<MonoBehaviour>())
                {
                    behaviour.enabled = panelFloorNumber > 0 && !(panelFloorNumber > levelCount);
                }
                // The label is written even on disabled panels, so a panel shows the right floor
                // once it is enabled again.
                text.text = Contexts.Meta.TextService.Get("ABYSS_FLOOR", floorNumber - 2 + i);
            }
        }

        public override void OnAndroidBackButton()
        {
            OnClickBack();
        }

        // ==
        // Data
        private int _clearedAbyssNumber;
        /// <summary>
        /// The cleared values come from the world; _abyssNumber and _abyssFloorNumber are derived
        /// from them in Init and name the floor to challenge next.
        /// </summary>
        private int _clearedAbyssFloorNumber;
        private int _abyssNumber;
        private int _abyssFloorNumber;
        /// <summary>
        /// True only when the last floor of the last abyss in game data is cleared.
        /// </summary>
        private bool _isLastAbyssCleared;
        private bool _isLastFloorCleared;
        /// <summary>
        /// Floor view currently borrowed from the GameInst stack; null when none is held.
        /// </summary>
        private AbyssFloorView _abyssFloorView;

        // ==
        // Unity Components
        public RawImage RawImage;
        public LocalizedText AbyssNameText;
        public Text FloorNumberText;
        /// <summary>
        /// buffTypes and BuffButtons pair up by index; types beyond the button count are skipped.
        /// </summary>
        public List<string> buffTypes;
        public List<BuffButton> BuffButtons;
        public DarkableButton ChallengeButton;
        public DarkableButton GoToNextAbyssButton;
        public Text GoToNextAbyssButtonText;
        public Animator Animator;
        public AnimationFinishedEventListener AnimationFinishedEventListener;
        public List<GameObject> FloorPanels;

        // ==
        // Flow Control
        protected override void Start()
        {
            base.Start();
            Init(Contexts.World.worldInfiDgnAbyss.Number, Contexts.World.worldInfiDgnAbyss.Level);

            // Registered after the first Init; OnDestroy removes both this and the battle-clear
            // listener.
            Contexts.World.worldListenerUIEntity.AddWorldInfiDgnAnyAbyssListener(this);
            GameInst.EventManager.StartListening<IAbyssBattleClearEventHandler>(gameObject);

            // Opens buff selection at once if the world reports a buff is due.
            if (Contexts.World.IsReadyForTheNextAbyssBuff())
            {
                OpenAbyssBattleBuffSelect();
            }

            var rectTransform = this.RawImage.GetComponent<RectTransform>();
            var aspectRatioFitter = this.RawImage.GetComponent<AspectRatioFitter>();
            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so indices 1
            // and 3 are opposite corners and give the width and height.
            var worldCorners = new Vector3[4];
            rectTransform.GetWorldCorners(worldCorners);
            var topLeft = worldCorners[1];
            var bottomRight = worldCorners[3];
            var width = Math.Abs(topLeft.x - bottomRight.x);
            var height = Math.Abs(topLeft.y - bottomRight.y);
            // 가로세로중 큰 쪽으로 늘려줍니다.
            aspectRatioFitter.aspectMode = width < height ? AspectRatioFitter.AspectMode.HeightControlsWidth : AspectRatioFitter.AspectMode.WidthControlsHeight;
            // The fitter is enabled only after its mode is chosen; e.g. a 1080 by 1920 area is
            // taller than wide, so height controls width.
            aspectRatioFitter.enabled = true;
        }

        public override void PlayOpeningAnimation()
        {
            Animator.SetTrigger("PlayOpening");
            // The floor view is absent until Init has obtained one.
            _abyssFloorView?.PlayOpeningAnimation();
        }

        private void UpdateAbyssNameText()
        {
            // The name and background follow the cleared abyss, so after an abyss's last floor
            // they still show that abyss.
            AbyssNameText.SetText($"ABYSS_TOWER_NAME_{_clearedAbyssNumber}");
        }

        private void UpdateFloorNumberText()
        {
        }

        private void UpdateAbyssBackgroundImage()
        {
            _abyssFloorView.UpdateAbyssBackgroundImage(_clearedAbyssNumber);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Returns the borrowed view to the stack and clears the texture, so the menu no longer
            // shows the pooled camera's target.
            if (_abyssFloorView != null)
            {
                ReturnAbyssFloorView(_abyssFloorView);
                _abyssFloorView = null;
                RawImage.texture = null;
            }

            GameInst.EventManager.StopListening<IAbyssBattleClearEventHandler>(gameObject);
            Contexts.World.worldListenerUIEntity.RemoveWorldInfiDgnAnyAbyssListener(this);
        }

        /// <summary>
        /// Takes the last cleared abyss and floor; a RoomAbyss row must exist for that abyss
        /// number.
        /// </summary>
        public void Init(int clearedAbyssNumber, int clearedAbyssFloorNumber)
        {
            _clearedAbyssNumber = clearedAbyssNumber;
            _clearedAbyssFloorNumber = clearedAbyssFloorNumber;

            var jsonRoomAbyss = Contexts.Meta.GD.GetList<RoomAbyss>().Where(item => item.abyssNo == clearedAbyssNumber).FirstOrDefault();

            // With levelCount 10, cleared floor 4 gives the same abyss and floor 5, while cleared
            // floor 10 gives the abyss number plus one with the floor kept at 10.
            _isLastFloorCleared =
                clearedAbyssFloorNumber >= jsonRoomAbyss.levelCount;
            _abyssNumber = _isLastFloorCleared
                ? clearedAbyssNumber + 1
                : clearedAbyssNumber;
            _abyssFloorNumber = _isLastFloorCleared
                ? jsonRoomAbyss.levelCount
                : clearedAbyssFloorNumber + 1;
            // The final abyss is the one with no RoomAbyss row for the next number.
            _isLastAbyssCleared = _isLastFloorCleared && Contexts.Meta.GD.GetList<RoomAbyss>().Where(item => item.abyssNo == (clearedAbyssNumber + 1)).Count() == 0;

                // 버프 초기화
            for (var i = 0; i < this.buffTypes.Count; i++)
            {
                if (BuffButtons.Count <= i)
                {
                    continue;
                }

                var buffButton = BuffButtons[i];
                // Already initialized buttons are cleaned up first, because Init runs again on
                // every abyss change.
                if (buffButton.IsInitialized)
                {
                    buffButton.CleanUp();
                }
                buffButton.Init(_abyssNumber, this.buffTypes[i]);
            }

            // The floor view is refreshed first, because the background update writes into it.
            UpdateAbyssFloorView();
            UpdateAbyssNameText();
            UpdateFloorNumberText();
            UpdateChallangeButton();
            UpdateGoToNextAbyssButton();
            UpdateAbyssBackgroundImage();
            UpdateFloorPanels(_abyssFloorNumber);
        }

        public void ShowDungeonAbyssMenuAfterVictory()
        {
            // After a victory, plays the move-up animation unless the abyss's last floor is done.
            if (_isLastFloorCleared)
            {
                // 이미 마지막 층을 클리어 했기 때문에 다음 층으로 진행이 불가능하다
                return;
            }
            PlayGoToNextFloorAnimation();
        }

        public void PlayGoToNextFloorAnimation()
        {
            AudioController.PlaySFX("UI_ABYSS_NEXTFLOOR");
            Animator.SetTrigger("PlayMoving");
            _abyssFloorView.PlayOpeningAnimation();
            // The panels first center on the previous floor; the animation-finished callback then
            // re-centers them on the current one.
            UpdateFloorPanels(_abyssFloorNumber - 1);
            // Drops handlers from earlier plays so only one re-centering runs.
            AnimationFinishedEventListener.AnimationFinisehdEvent.RemoveAllListeners();
            AnimationFinishedEventListener.AnimationFinisehdEvent.AddListener(() =>
            {
                UpdateFloorPanels(_abyssFloorNumber);
            });
        }

        /// <summary>
        /// 다음 층의 던전으로 진행
        /// </summary>
        public void OnClickChallengeButton()
        {
            // Opens the lobby for the next floor; does nothing once the abyss's last floor is
            // cleared.
            if (_isLastFloorCleared)
            {
                // 이미 마지막 층을 클리어 했기 때문에 다음 층으로 진행이 불가능하다
                return;
            }
            UIOpener.OpenMenuUI("ui_abyss", "DungeonAbyss", (GameObject go) =>
            {
                var uiFieldLobby = go.GetComponent<AbyssLobby>();
                uiFieldLobby.Init(_abyssNumber, _abyssFloorNumber);
            });
        }

        protected void UpdateAbyssFloorView()
        {
            var monsters = new List<GameData.JsonObject.Unit>();
            // Monsters are listed only while a floor remains; otherwise the view is initialized
            // with an empty list.
            if (!_isLastAbyssCleared && !_isLastFloorCleared)
            {
                var jsonAbyss = Contexts.GameData.GetList<RoomAbyss>().Where(item => item.abyssNo == _abyssNumber).FirstOrDefault();
                var jsonLevel = jsonAbyss.RoomLevels.Where(item => item.level == _abyssFloorNumber).FirstOrDefault();
                var stage = Contexts.GameData.GetRoomWaveInfo(jsonLevel.roomID, jsonLevel.grade, jsonLevel.level, 1);
                foreach (var unitInfo in stage.WaveSpawnInfo.GetAllUnitInfos(false))
                {
                    monsters.Add(Contexts.Meta.GD.Get<GameData.JsonObject.Unit>(unitInfo.UnitID));
                }    
            }
             
            // The old view is returned before another is borrowed. Because it is pushed only from
            // CleanUp's callback, GetAbyssFloorView may find the stack empty and create a new
            // instance.
            if (_abyssFloorView != null)
            {
                ReturnAbyssFloorView(_abyssFloorView);
                _abyssFloorView = null;
            }
            var result = GetAbyssFloorView();
            // With no view, the method stops and the RawImage is left as it was.
            if (result == null)
            {
                return;
            }
            _abyssFloorView = result;
            AudioController.PlaySFX("UI_ABYSS_ENEMYIN");
            _abyssFloorView.Init(monsters);

            RawImage.gameObject.SetActive(true);
            // Displays the view's camera render target in the menu.
            RawImage.texture = _abyssFloorView.Camera.targetTexture;
        }

        /// <summary>
        /// Pops a pooled view, or creates one and counts it in AbyssFloorViewStackSize. Each new
        /// view is placed at x -200 and y 150 × (size + 1): the first at y 300, the second at 450,
        /// so views sit apart in world space.
        /// </summary>
        protected AbyssFloorView GetAbyssFloorView()
        {
            if (GameInst.AbyssFloorViewStack.Count > 0)
            {
                return GameInst.AbyssFloorViewStack.Pop();
            }
            else
            {
                GameInst.AbyssFloorViewStackSize++;
                var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_abyss", "AbyssFloorView");
                var worldY = 150f;
                var go = prefab.CreateInst(null);
                go.transform.position = new Vector3(-200, worldY * (GameInst.AbyssFloorViewStackSize + 1), 0);
                return go.GetComponent<AbyssFloorView>();
            }
        }

        protected void ReturnAbyssFloorView(AbyssFloorView view)
        {
            // The view re-enters the stack only once CleanUp calls back.
            view.CleanUp(() =>
            {
                GameInst.AbyssFloorViewStack.Push(view);
            });
        }

        public void OnClickResetButton()
        {
            var totalLevel = 0;
            // Sums all buff levels; the reset popup opens only if the total is above zero,
            // otherwise a toast is shown.
            buffTypes.ForEach(type => totalLevel += Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(type));
            if (totalLevel > 0)
            {
                 UIOpener.OpenMenuUI(
                    "ui_abyss",
                    "ResetAbyssBuffPopup",
                    (go) =>
                    {
                        var ui = go.GetComponent<ResetAbyssBuffPopup>();

                        UnityAction onBuffReseted = null;
                        // The handler removes itself, closes the popup and opens buff selection so
                        // buffs can be picked again.
                        onBuffReseted = () =>
                        {
                            ui.AbyssBuffResetedEvent.RemoveListener(onBuffReseted);
                            ui.Close();
                            OpenAbyssBattleBuffSelect();
                        };
                        ui.AbyssBuffResetedEvent.AddListener(onBuffReseted);
                    }
                );
            }
            else
            {
                 UIOpener.OpenToastMessage("POPUP_DUNGEON_EFFECT_ RESET_NOEFFECT");
            }
            
        }

        private void OpenAbyssBattleBuffSelect()
        {
            // Buff selection is skipped once the abyss's last floor is cleared.
            if (_isLastFloorCleared)
            {
                // 이미 마지막 층을 클리어 했기 때문에 다음 층으로 진행이 불가능하다
                return;
            }
            UIOpener.OpenMenuUI("ui_abyss", "AbyssBattleBuffSelect", (go) =>
            {
                var uiAbyssBattleBuffSelect = go.GetComponent<AbyssBattleBuffSelect>();
                UnityAction onBuffSelected = null;
                // After each pick the handler unsubscribes. If another buff is still due, the
                // picker reinitializes for the world's current abyss and re-subscribes, so several
                // buffs can be chosen in a row before it closes.
                onBuffSelected = () =>
                {
                    uiAbyssBattleBuffSelect.BuffSelectedEvent.RemoveListener(onBuffSelected);
                    if (Contexts.World.IsReadyForTheNextAbyssBuff())
                    {
                        uiAbyssBattleBuffSelect.Init(Contexts.World.worldInfiDgnAbyss.Number);
                        uiAbyssBattleBuffSelect.BuffSelectedEvent.AddListener(onBuffSelected);
                    }
                    else
                    {
                        uiAbyssBattleBuffSelect.Close();
                    }
                };
                uiAbyssBattleBuffSelect.BuffSelectedEvent.AddListener(onBuffSelected);
            });
        }

        public void OnClearBattleWithGotoNext(bool bGotoNext = false)
        {
            // With bGotoNext true, goes straight to the lobby for the floor from the latest Init;
            // otherwise plays the post-victory floor move.
            if (bGotoNext)
            {
                UIOpener.OpenMenuUI("ui_abyss", "DungeonAbyss", (GameObject go) =>
                {
                    var lobby = go.GetComponent<AbyssLobby>();
                    lobby.Init(_abyssNumber, _abyssFloorNumber);
                });
                return;
            }
            ShowDungeonAbyssMenuAfterVictory();
        }

        protected void UpdateChallangeButton()
        {
            // Hidden once the abyss's last floor is cleared.
            ChallengeButton.gameObject.SetActive(!_isLastFloorCleared);
        }

        protected void UpdateGoToNextAbyssButton()
        {
            // Shown once the last floor is cleared; on the final abyss it is dark and reads
            // DUNGEON_Abyss_Clear.
            GoToNextAbyssButton.gameObject.SetActive(_isLastFloorCleared || _isLastAbyssCleared);
            GoToNextAbyssButton.SetButtonState(_isLastAbyssCleared
                ? global::ButtonComponents.DarkableButtonComponents.ButtonState.DARK
                : global::ButtonComponents.DarkableButtonComponents.ButtonState.LIT);
            GoToNextAbyssButtonText.text = Contexts.Meta.TextService.Get(
                _isLastAbyssCleared ? "DUNGEON_Abyss_Clear" : "DUNGEON_ABYSS_NEXT_ABYSS");
        }

        /// <summary>The next abyss button: "infidgn/gotoNext" for the abyss after the cleared one (nothing on the last).</summary>
        public void OnClickGoToNextAbyssButton()
        {
            // The dark final-abyss button still receives clicks; this returns before any server
            // call.
            if (_isLastAbyssCleared)
            {
                return;
            }

            UIOpener.OpenLoadingUI("infidgn/gotoNext");
            // The button is only shown after the last floor is cleared, so _abyssNumber here is
            // already the cleared number plus one. The loading UI key matches the call and is
            // closed in OnResGotoNext.
            Contexts.Start.Server.CallSeqNoAPI("infidgn/gotoNext", new FF.Param.InfiDgnGotoNext { nextAbyssNo = _abyssNumber }, OnResGotoNext);
        }

        private void OnResGotoNext(L3FuncRes l3FuncRes)
        {
            // The loading UI closes whatever the result; a failed response leaves the state
            // unchanged.
            UIOpener.CloseLoadingUI("infidgn/gotoNext");
            FF.Res.InfiDgnGotoNext res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.InfiDgnGotoNext>(l3FuncRes);

            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                // Writes the server's abyss, level and buffs into the world, then Init rebuilds
                // the menu from the server values.
                Contexts.World.ReplaceWorldInfiDgnAbyss(res.nextAbyssNo, res.level);
                Contexts.World.ReplaceWorldInfiDgnAbyssBuff(res.buffs);

                Init(res.nextAbyssNo, res.level);
            }
        }
    }
}
