/*
 * Shows the current weekly nightmare dungeon: a countdown to the end of the open instance, the
 * next stage's title and description, the accumulated weekly reward list, effect icons for groups
 * already reached, and a challenge button. Start fetches the open instance and sends an open
 * request. The reply's nightmare value replaces the world's, and the nightmare listener registered
 * in OnEnable rebuilds the rewards, the button and the animator state from it. Stage progress
 * after a battle or a skip is queued on _actionStack. Update pops one queued action per second of
 * unscaled time, running the level-up effect before any debuff popup.
 */
using UI.ButtonComponents;
using UI.IconGrids;
using UI.NightmareDungeon;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using System.Collections.Generic;
using System.Linq;
using FF.GameOpera.JsonObject;
using FF;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using Backend = FENVOLIA.Backend;
using UnityEngine.EventSystems;
using Sound;
using Controllers;

namespace UI
{
    public partial class NightmareDungeonPopup : T1MenuUI, IWorldAnyNightmareAnyNightmareListener,
                                         FF.Events.INightmareBattleClearEventHandler,
    FF.Events.INightmareSkipFinishEventHandler
    {
        /// <summary>
        /// Open instance of the current nightmare event, fetched in Start; while it is non-null,
        /// Update reads its remaining time for the timer text.
        /// </summary>
        protected ContOpenInst _coInst;

        ///////////////////////////////////////////////////////////////////

        public Text TimerText;

        public Text TextLv;
        public Text TextDesc;

        public Transform Contents;
        public ValuIconGrid RewardIconGrid;

        public DarkableButton ChallengeButton;
        public Text ChallengeText;

        public Animator Animator;

        /// <summary>
        /// Last state applied by UpdateState(NightmareState, bool); OnEnable replays it with force
        /// so the animator matches the state after reactivation.
        /// </summary>
        [SerializeField]
        private NightmareState _nightmareState;

        ////////////////////////////////////////////////////////////////////
        public ParticleSystem NightmareLvUpEffect;

        /// <summary>
        /// Set on the first nightmare update; title, description, effect icons and _beforeStage are
        /// initialized only then, and later text refreshes go through UpdateText.
        /// </summary>
        private bool _initialized = false;

        /// <summary>
        /// Seconds of unscaled time between two queued actions popped by Update.
        /// </summary>
        private const float _ACTION_DELAY = 1.0f;
        private float _actionDelay = 0.0f;
        /// <summary>
        /// Next stage last shown; OnClearBattleExit queues the level-up sequence only when the
        /// current next stage differs from it.
        /// </summary>
        int _beforeStage;

        private Color _red = new Color32(255, 104, 75, 255);
        private readonly Color _white = new Color32(219, 217, 211, 255);

        /// <summary>
        /// Pending UI steps; as a stack it runs the last pushed action first, so pushers add the
        /// debuff check before the level-up effect.
        /// </summary>
        private Stack<UnityEngine.Events.UnityAction> _actionStack = new Stack<UnityEngine.Events.UnityAction>();

        ////////////////////////////////////////////////////////////////////

        protected override void Start()
        {
            base.Start();

            {
                _coInst = Contexts.World.GetNightmareInstForNow();
                // Without a current open instance there is nothing to show, so the popup closes
                // before sending any request or registering event listeners.
                if (_coInst == null)
                {
                    this.Close();
                    return;
                }

                // Sends an open request for this instance's openID.
                RequestOpen(new FF.Param.TDNightmareOpen() { openID = _coInst.openID });

                // Both subscriptions are made on this GameObject and are stopped in OnDestroy.
                FF.GameInst.EventManager.StartListening<FF.Events.INightmareBattleClearEventHandler>(this.gameObject);
                FF.GameInst.EventManager.StartListening<FF.Events.INightmareSkipFinishEventHandler>(this.gameObject);
            }
        }

        public void UpdateState(NightmareState state, bool bForce = false)
        {
            // Unless forced, applying the same state again does nothing, so sounds and triggers
            // fire only on a real change.
            if (_nightmareState == state && !bForce)
                return;

            _nightmareState = state;
            // Every parameter name is reset as a trigger first, so a trigger still pending from an
            // earlier state cannot fire together with the new one.
            foreach (var trigger in Animator.parameters)
            {
                Animator.ResetTrigger(trigger.name);
            }

            switch (_nightmareState)
            {
                case NightmareState.Open:
                    {
                        // When a skip is possible the open sound is left out; OpenSkipPopup plays
                        // the skip sound instead.
                        if (!IsSkipable())
                            AudioController.PlaySFX("UI/UI_NIGHMARE_POPUP");

                        Animator.SetTrigger("Open");
                        break;
                    }
                case NightmareState.Clear:
                    {
                        AudioController.PlaySFX("UI/UI_NIGHTMARE_CLEAR");

                        Animator.SetTrigger("Clear");
                        break;
                    }
            }
        }

        public void OnFinish()
        {

        }

        protected void OnEnable()
        {
            // Registering here and removing in OnDisable means nightmare changes are received only
            // while the popup is active.
            Contexts.World.worldListenerUIEntity.AddWorldAnyNightmareAnyNightmareListener(this);

            if (Animator != null)
            {
                // Forced, so the animator replays the stored state even though the state has not
                // changed.
                UpdateState(_nightmareState, true);
            }

            NightmareLvUpEffect.gameObject.SetActive(false);
        }

        protected void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldAnyNightmareAnyNightmareListener(this);
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        public void OnClickCloseButton()
        {
            Sound.BGMPlayer.Instance.Resume();
            this.Close();
        }

        /// <summary>
        /// Moves on to the next challenge only when bGotoNext is true; otherwise nothing happens.
        /// </summary>
        public void OnClearBattleWithGotoNext(bool bGotoNext = false)
        {
            if (bGotoNext)
            {
                this.OnClickChallengeButton();
            }
        }

        public void OnClickChallengeButton()
        {
            var coInst = Contexts.World.GetNightmareInstForNow();
            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            // The first three branches cover nightmare data that is not ready yet or no longer
            // matches the open instance; each shows the info-update toast and clears the menu
            // stack.
            if (!nightmare.IsOpenIDSet())//아직 이벤트 정보가 안옴
            {
                UIOpener.OpenToastMessage("POPUP_DUNGEON_INFO_UPDATE");
                GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>(
                (x, y) => x.ClearMenuUIStack());
            }
            else if (coInst == null)
            {
                UIOpener.OpenToastMessage("POPUP_DUNGEON_INFO_UPDATE");
                GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>(
                (x, y) => x.ClearMenuUIStack());
            }
            else if (nightmare.openID != coInst.openID)//정보는 일치하지 않은 상태
            {
                UIOpener.OpenToastMessage("POPUP_DUNGEON_INFO_UPDATE");
                GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>(
                (x, y) => x.ClearMenuUIStack());
            }
            else if (Contexts.World.GetNightmareNextStage() > Contexts.World.GetNightmareMaxPlayStage())
            {
                // Every playable stage is already cleared, so only the clear toast is shown and
                // the lobby is not opened.
                UIOpener.OpenToastMessage("POPUP_NIGHTMARE_CLEAR");
            }
            else
            {
                // The data is consistent and a stage remains, so the lobby opens and is
                // initialized once its GameObject exists.
                UIOpener.OpenMenuUI("ui_nightmare", "NightmareDungeonLobby",
                (go) =>
                {

                    var popup = go.GetComponent<NightmareDungeonLobby>();
                    popup.Init();
                });
            }
        }

        /// <summary>
        /// Called through the listener registered in OnEnable; it reads the nightmare from Contexts
        /// rather than from the value argument. A skippable state opens the skip popup first. The
        /// reward list, challenge button and animator state are then rebuilt on every call.
        /// </summary>
        public void OnWorldAnyNightmareAnyNightmare(WorldEntity entity, FF.Res.RoomMgr.Nightmare value)
        {
            if (IsSkipable())
            {
                OpenSkipPopup();
            }

            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            var nightmareConstantProvider = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");

            var setJson = Contexts.GameData.Get<NightmareSet>(nightmare.setID);

            var nextStage = Contexts.World.GetNightmareNextStage();
            // The next stage is capped at the limit stage so the group and room lookups below stay
            // inside the set.
            var clampNextStage = nextStage > Contexts.World.GetNightmareMaxLimitStage() ? Contexts.World.GetNightmareMaxLimitStage() : nextStage;

            // Stages are 1-based and grouped in blocks of the per-group room count; with 5 rooms
            // per group, stage 7 gives group (6/5)+1 = 2 and room (6%5)+1 = 2, that is
            // Groups[1].Rooms[1].
            int nightmareGroupIdx = ((clampNextStage - 1) / nightmareConstantProvider) + 1;
            int roomIndex = ((clampNextStage - 1) % nightmareConstantProvider) + 1;

            var nightmareGroup = setJson.Groups[nightmareGroupIdx - 1];
            var room = nightmareGroup.Rooms[roomIndex - 1];

            int selectVal = nightmare.selVal;
            List<ValuObj> rewardFix = new List<ValuObj>();
            List<ValuObj> rewardRand = new List<ValuObj>();


            // Rewards accumulate over stage-clear entries 0 through clampNextStage-1; a stage id
            // without clear data adds nothing.
            for (int i = 0; i < clampNextStage; i++)
            {
                GetNightmareWeeklyReward(selectVal, i, rewardFix, rewardRand);
            }

            // Once the next stage is past the limit, the entry for the limit stage itself is added
            // too; with a limit of 30 and a next stage of 31 this covers entries 0 to 30.
            if (nextStage > Contexts.World.GetNightmareMaxLimitStage())
                GetNightmareWeeklyReward(selectVal, clampNextStage, rewardFix, rewardRand);

            // Fixed rewards from active add-reward buffs for the weekly nightmare are appended
            // after the per-stage rewards.
            var valuObjAddreward = Contexts.World.CalcRewardAddedByAddRewardValuBuff("NIGHTMARE_WEEK", new List<string>() { "MOON_STONE_RARE" });
            rewardFix.AddRange(valuObjAddreward);

            // Fixed rewards come first in the grid, followed by the deduplicated random
            // candidates.
            var rewardCumulative = new List<ValuObj>(rewardFix);
            rewardCumulative.AddRange(rewardRand);

            if (!_initialized)
            {
                UpdateTitleText(nextStage);

                UpdateDescText(nextStage, nightmareGroup.id);

                //gimmick
                UpdateEffectList();
                // Recording the stage here keeps the first battle-exit check from treating the
                // starting stage as a level-up.
                _beforeStage = nextStage;
                _initialized = true;
            }

            UpdateRewardList(rewardCumulative);
            UpdateChallengeButton(nextStage);
            UpdateState(nextStage);
        }
      
        /// <summary>
        /// Adds one stage-clear entry's weekly reward for the selection value. Fixed rewards are
        /// merged into fixedValuObjs through AddValuIntoListMergingMUTABLE. Candidates of each
        /// enabled random pick are appended to randValuObjs unless an IsStringEqual match is
        /// already there.
        /// </summary>
        private void GetNightmareWeeklyReward(int selValue, int stage, List<ValuObj> fixedValuObjs, List<ValuObj> randValuObjs)
        {
            var roomJson = Contexts.GameData.Get<NightmareStageClear>(stage);
            if (roomJson == null)
                return;
            var providerBattle = Contexts.World.CalcRewardBuffsForNightmareDrop();
            var weeklyReward = roomJson.WeeklyScaledRewardTable.GetSelectForValue(selValue);

            var rewardObjs = weeklyReward.GetRewardForSelVal(selValue, roomJson.WeeklyScaledRewardBonus, providerBattle);


            foreach (var valuObj in rewardObjs)
            {
                valuObj.AddValuIntoListMergingMUTABLE(fixedValuObjs);
            }

            // The pick lists and both enable-flag lists are read by the same index, so only
            // indices present in all three are checked.
            var pickRewards = weeklyReward.CandiLists;
            var propDisplayEnables = weeklyReward.GCObjEnables;
            var randDisplayEnables = roomJson.WeeklyScaledRewardBonus.GCObjEnables;

            //특별 랜덤 표시할 목록을 확인 후 표시
            for (int i = 0, iMax = System.Math.Min(System.Math.Min(propDisplayEnables.Count, randDisplayEnables.Count), pickRewards.Count); i < iMax; i++)
            {
                if (pickRewards[i].Count == 0) //원소 개수가 0개면 스킵
                    continue;

                if (!propDisplayEnables[i] && !randDisplayEnables[i]) //pick이나 rand에서 한쪽 체크가 안되어 있다면 스킵
                    continue;

                // pick이나 rand에서 한쪽 체크가 되어있다면 표시
                foreach (ValuObj valuObj in pickRewards[i].candis)
                {
                    // Because of this check, a candidate already listed by an earlier stage is not
                    // listed twice.
                    if (!randValuObjs.Exists(e => e.IsStringEqual(valuObj)))
                        randValuObjs.Add(valuObj);
                }
            }

        }

        private void UpdateChallengeButton(int nextStage)
        {
            // Past the last playable stage the button is darkened and labeled as cleared, matching
            // the clear-toast branch in OnClickChallengeButton.
            if (nextStage > Contexts.World.GetNightmareMaxPlayStage())
            {
                ChallengeButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark);
                ChallengeText.text = Contexts.Meta.TextService.Get("BTN_NIGHTMARE_CLEAR");
            }
            else
            {
                ChallengeButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
                ChallengeText.text = Contexts.Meta.TextService.Get("NIGHTMARE_LOBBY_START");
            }
        }

        private void OpenSkipPopup()
        {
            AudioController.PlaySFX("UI/UI_NIGHTMARE_SKIP");

            UIOpener.OpenMenuUI("ui_nightmare", "DungeonNightmareSkip",
            (go) =>
            {
                NightmareDungeonSkip popup = go.GetComponent<NightmareDungeonSkip>();
                popup.Init();
            });
        }

        /// <summary>
        /// Skipping is refused when the clear data of the last cleared stage gives a skip stage of
        /// 1 or less; without that data, or with a higher skip stage, the nightmare's own
        /// IsSkippable flag decides.
        /// </summary>
        protected bool IsSkipable()
        {
            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            var roomJson = Contexts.GameData.Get<NightmareStageClear>(nightmare.lastClearStage);
            if (roomJson != null)
            {
                int minSkipStage = Contexts.World.GetNightmareSkipStage(roomJson);
                if (minSkipStage <= 1)
                    return false;
            }

            return nightmare.IsSkippable;
        }

        protected void UpdateTitleText(int nextStage)
        {
            // Uses the same threshold as the challenge button: past the last playable stage, a
            // clear title replaces the step number.
            if (nextStage > Contexts.World.GetNightmareMaxPlayStage())
            {
                TextLv.text = Contexts.Meta.TextService.Get("NIGHTMARE_CLEAR_TITLE");
            }
            else
            {
                TextLv.text = Contexts.Meta.TextService.Get("NIGHTMARE_STEP", nextStage);
            }

        }

        /// <summary>
        /// Maps the stage to Clear or Open; the unforced call leaves the animator alone when the
        /// state is unchanged.
        /// </summary>
        protected void UpdateState(int nextStage)
        {
            if (nextStage > Contexts.World.GetNightmareMaxPlayStage())
            {
                UpdateState(NightmareState.Clear, false);
            }
            else
            {
                UpdateState(NightmareState.Open, false);
            }
        }

        protected void UpdateDescText(int nextStage, string id)
        {
            if (nextStage > Contexts.World.GetNightmareMaxPlayStage())
            {
                // A cleared dungeon has no next group to describe, so the text is emptied.
                TextDesc.text = string.Empty;
            }
            else
            {
                // The description key is the group id with an RMN_ prefix.
                TextDesc.text = Contexts.Meta.TextService.Get("RMN_" + id);
            }
        }

        /// <summary>
        /// Adds effect icons for groups 1 up to the group before the current one; group 0 never
        /// gets an icon. Contents' child count is taken as the number of icons already made, so
        /// each call only appends the missing ones. For example, with current group 4 and one
        /// child, icons for groups 2 and 3 are created. The stage here is capped at the max play
        /// stage.
        /// </summary>
        protected void UpdateEffectList()
        {
            var nextStage = Contexts.World.GetNightmareNextStage();
            var clampNextStage = nextStage > Contexts.World.GetNightmareMaxPlayStage() ? Contexts.World.GetNightmareMaxPlayStage() : nextStage;

            var nightmareConstantProvider = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");

            int nightmareGroupIdx = ((clampNextStage - 1) / nightmareConstantProvider) + 1;

            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            var nightmareGroups = Contexts.GameData.Get<NightmareSet>(nightmare.setID).Groups;
            var icon = Contexts.Meta.AssetService.LoadAssetPrefab("ui_nightmare", "NightmareEffectIcon");
            //index 1 자리는 시작하면 보여주고, index 0의 칸의 효과는 기본에 들어가 있기 때문에 표시하지 않는다.
            for (int i = 1; i < nightmareGroups.Count; i++)
            {
                if (i >= nightmareGroupIdx) //현재 위치 이전 debuff칸부터만 보상 표시
                    break;

                if (Contents.transform.childCount >= i) //이미 생성되어 있다면 재생성 하지 않음 
                    continue;

                var group = nightmareGroups[i];

                var inst = icon.CreateInst(Contents, false);

                var effIcon = inst.GetComponent<NightmareEffectIcon>();
                // The second argument is the first stage of group i; with 5 rooms per group and i
                // = 2 it is stage 11.
                effIcon.Init(group.RoomEffGroups, nightmareConstantProvider * i + 1);
                effIcon.SetState(NightmareEffectIconState.Normal);
            }
        }

        /// <summary>
        /// Walks the same not-yet-iconized groups as UpdateEffectList but creates no icons itself.
        /// The first room effect group of the last such group is shown in a popup, which receives
        /// UpdateEffectList as its callback. If every reached group already has an icon, no popup
        /// opens.
        /// </summary>
        protected void CheckDebuffOpenPopup()
        {
            var nextStage = Contexts.World.GetNightmareNextStage();
            var clampNextStage = nextStage > Contexts.World.GetNightmareMaxLimitStage() ? Contexts.World.GetNightmareMaxLimitStage() : nextStage;

            var nightmareConstantProvider = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");

            int nightmareGroupIdx = ((clampNextStage - 1) / nightmareConstantProvider) + 1;

            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            var nightmareGroups = Contexts.GameData.Get<NightmareSet>(nightmare.setID).Groups;

            RoomEffGroup openGroup = null;
            //index 1 자리는 시작하면 보여주고, index 0의 칸의 효과는 기본에 들어가 있기 때문에 표시하지 않는다.
            for (int i = 1; i < nightmareGroups.Count; i++)
            {
                if (i >= nightmareGroupIdx) //현재 위치 이전 debuff칸부터만 보상 표시
                    break;

                if (Contents.transform.childCount >= i) //이미 생성되어 있다면 재생성 하지 않음 
                    continue;

                var group = nightmareGroups[i];

                openGroup = group.RoomEffGroups[0];
            }

            if (openGroup != null)
            {
                OnCreateDebuffOpenPopup(openGroup);
            }
        }

        protected void UpdateRewardList(List<ValuObj> valuObjs)
        {
            RewardIconGrid.Init(valuObjs);
        }

        private void Update()
        {
            if (0 < this._actionStack.Count)
            {
                // Queuing code sets _actionDelay to _ACTION_DELAY, so the first action runs on the
                // next frame; each later action waits another second of unscaled time, unaffected
                // by timeScale.
                if (this._actionDelay <= _ACTION_DELAY)
                {
                    this._actionDelay += UnityEngine.Time.unscaledDeltaTime;
                }

                if (this._actionDelay > _ACTION_DELAY)
                {
                    this._actionDelay = 0;
                    this._actionStack.Pop().Invoke();
                }
            }


            if (null != _coInst)
            {
                var timeLeft = _coInst.GetTimeLeft(Contexts.Start.GameTime);
                string timerString = Utilities.TextFormatter.FormatTimeStringByInGame(timeLeft);

                // The color is written only when it has to change: white while more than 3600
                // remains, red from 3600 down.
                if (timeLeft > 3600 && TimerText.color != _white)
                {
                    TimerText.color = _white;
                }
                else if (timeLeft <= 3600 && TimerText.color != _red)
                {
                    TimerText.color = _red;
                }

                TimerText.text = timerString;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (RewardIconGrid) { RewardIconGrid.CleanUp(); }

            // Ends the two event subscriptions made in Start.
            GameInst.EventManager.StopListening<FF.Events.INightmareBattleClearEventHandler>(this.gameObject);
            GameInst.EventManager.StopListening<FF.Events.INightmareSkipFinishEventHandler>(this.gameObject);
        }

        /// <summary>
        /// 카운트 초기화시 입장 팝업 출력
        /// </summary>
        /// <param name="group"></param>
        private void OnCreateDebuffOpenPopup(RoomEffGroup group)
        {
            UIOpener.OpenMenuUI("ui_nightmare", "DungeonNightmareDebuffOpenPopup",
                (go) =>
                {
                    var popup = go.GetComponent<DungeonNightmareDebuffOpenPopup>();
                    popup.Init(group, UpdateEffectList);
                }
            );
        }

        ////////////////// stage functions //////////////////

        #region OnResponse function

        void OnResponseOpen(Backend.L3FuncRes l3FuncRes)
        {
            // Only a successful reply changes anything: the parsed changes are applied first, then
            // the world's nightmare value is replaced.
            if (l3FuncRes.IsOK())
            {
                var res = Backend.FuncHelper.FuncResFromL3Res<FF.Res.TDNightmareOpen>(l3FuncRes);
                Contexts.World.ApplyChanges(res);
                Contexts.World.ReplaceWorldNightmareNightmare(res.nightmare);

                // When the reply reports a reward for the last run, the weekly reward popup shows
                // the last cleared stage and the granted results.
                if (res.hasRewardForLast)
                {
                    UIOpener.OpenMenuUI("ui_nightmare", "DungeonNightmareWeekReward",
                    (go) =>
                    {

                        var popup = go.GetComponent<NightmareDungeonWeeklyReward>();
                        popup.Init(res.nightmare.lastClearStage, res.addValuResults);
                    });
                }
            }
        }

        #endregion
        /// <summary>
        /// 전투 감지 이벤트 처리
        /// </summary>
        public void OnClearBattleExit()
        {
            var nextStage = Contexts.World.GetNightmareNextStage();

            // The sequence is queued only when the next stage has moved since the last check;
            // NightmareLvUp then runs first and, when the new stage opens a group,
            // CheckDebuffOpenPopup follows one second later.
            if (_beforeStage != nextStage)
            {
                //스택에 넣기(입장 팝업   ->  단계 표시 이펙트 ->    보상 팝업 보여지는 순서로 쌓기)
                _beforeStage = nextStage;

                var nightmareConstantProvider = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
                // A debuff popup is considered only for a playable stage that is the first room of
                // a group, such as stages 1, 6 and 11 with 5 rooms per group.
                if (nextStage <= Contexts.World.GetNightmareMaxPlayStage() && (nextStage % nightmareConstantProvider == 1)) //debuff UI 출력 조건
                {
                    _actionStack.Push(CheckDebuffOpenPopup);
                }

                _actionStack.Push(NightmareLvUp);
                _actionDelay = _ACTION_DELAY;
            }
        }
        //단계 업으로 인한 UI 갱신
        private void NightmareLvUp()
        {
            NightmareLvUpEffect.gameObject.SetActive(true);

            // Rewinding to time 0 restarts the effect from the beginning if it is still playing
            // from an earlier level-up.
            NightmareLvUpEffect.time = 0f;
            NightmareLvUpEffect.Play();

            // Started by name, so the coroutine is looked up through the method name UpdateText.
            StartCoroutine("UpdateText");
        }

        private System.Collections.IEnumerator UpdateText()
        {
            // The real-time wait lets the effect begin before the texts change and is not affected
            // by timeScale.
            yield return new WaitForSecondsRealtime(0.2f);

            var nextStage = Contexts.World.GetNightmareNextStage();
            // Capped at the limit stage so the group lookup stays within the set; the title and
            // description themselves receive the uncapped stage.
            var clampNextStage = nextStage > Contexts.World.GetNightmareMaxLimitStage() ? Contexts.World.GetNightmareMaxLimitStage() : nextStage;

            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            var nightmareConstantProvider = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
            var setJson = Contexts.GameData.Get<NightmareSet>(nightmare.setID);
        
            int nightmareGroupIdx = ((clampNextStage - 1) / nightmareConstantProvider) + 1;

            var nightmareGroup = setJson.Groups[nightmareGroupIdx - 1];
            UpdateTitleText(nextStage);
            UpdateDescText(nextStage, nightmareGroup.id);
        }


        /// <summary>
        /// Queues the same level-up sequence as OnClearBattleExit, but without checking
        /// _beforeStage and without updating it.
        /// </summary>
        public void NightmareSkipFinish()
        {
            //스킵 완료시

            var nextStage = Contexts.World.GetNightmareNextStage();

            var nightmareConstantProvider = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
            if (nextStage <= Contexts.World.GetNightmareMaxPlayStage() && (nextStage % nightmareConstantProvider == 1)) //debuff UI 출력 조건
            {
                _actionStack.Push(CheckDebuffOpenPopup);
            }

            _actionStack.Push(NightmareLvUp);

            _actionDelay = _ACTION_DELAY;
        }
    }
}
