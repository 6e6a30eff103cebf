/*
 * Drives the in-game guides. Start builds one GuidePlayer per type in Players, skipping any that
 * are already finished. Each Update drops finished players, then ticks the rest unless a tutorial
 * is running or the lobby progress map is auto-advancing or animating. Only one guide shows at a
 * time, because TickPlayers lets a player turn steps on only while nothing else is showing. While
 * any step is showing, the host reports that the back button is blocked and that an account
 * level-up should wait.
 */
using System;
using System.Collections.Generic;
using FF.Guide.Abyss;
using FF.Guide.Assault;
using FF.Guide.Clash;
using FF.Guide.Hashtag;
using FF.Guide.Nightmare;
using FF.Guide.NextAbyss;
using FF.Guide.RegionMarket;
using FF.Guide.ResetIncident;
using FF.Guide.SoulExtraction;
using FF.Guide.UpperPassiveSkill;
using FF.Guide.WorldMap;
using FF.Tutorial;
using FF.Tutorial.Guide.DungeonMarket;
using UI;
using UI.Asset;
using UI.MainLobby;
using UI.TutorialSupport;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FF.Guide
{
    public class GuideHost : HostBase, IGuideViewContext, IAccountLevelUpCheckable, IBackButtonBlockableObject
    {
        /// <summary>
        /// This is the creation order. TickPlayers walks the list from the end, so a later type
        /// gets the first chance to turn on when none is showing.
        /// </summary>
        protected static readonly Type[] Players = 
        {
            typeof( WorldMapGuide ),
            typeof( HashtagGuide ),
            typeof( SoulExtractionGuide ),
            typeof( UpperPassiveSkillGuide ),
            typeof( AssaultGuide ),
            typeof( AbyssGuide ),
            typeof( NextAbyssGuide ),
            typeof (ResetIncidentGuide ),
            typeof (ClashGuide),
            typeof( DungeonMarketGuide ),
            typeof( RegionMarketGuide ),
            typeof( NightmareGuide ),
        };

        [SerializeField]
        protected GameObject GuideControlPanel;
        public TutorialHost TutorialHost;

        /// <summary>
        /// Holds only unfinished players; each has initialised its steps and keeps their pooled
        /// controls until Deinit.
        /// </summary>
        private readonly List<GuidePlayer> _guidePlayers = new List<GuidePlayer>();
        // 메인로비에서 몬스터 돌리는 거 스탑하기 위해 사용
        private ProgressMapManager m_kProgressMapManager;
        public AccountLevelUpDetector AccountLevelUpDetector;

        public GameObject GetGuideTargetUIRoot()
        {
            return this.UIRoot;
        }

        public IBattleUI GetBattleUI()
        {
            return this.BattleUI;
        }

        public IMainLobbyUI GetMainLobbyUI()
        {
            return this.MainLobbyUI;
        }

        protected void Start()
        {
            this.SetupGuidePlayers();

            this.m_kProgressMapManager = UIBattle.Instance.GetProgressMapManager;

            this.AccountLevelUpDetector.RegistDetectTarget(this);

            // Hands this host to every IAddBackButtonBlockableObjectEventHandler through the event
            // manager.
            GameInst.EventManager.TriggerEvent<IAddBackButtonBlockableObjectEventHandler>(
                (handler, data) => { handler.AddBackButtonBlockableObject(this); });

            // With the component disabled, Unity does not call Update until something enables it
            // again.
            this.enabled = false;
        }

        private void SetupGuidePlayers()
        {
            foreach (var playerType in Players)
            {
                // Each type is created with its parameterless constructor. A guide that is already
                // finished is dropped before Init, so it never takes guide controls from the pool.
                var player = (GuidePlayer)Activator.CreateInstance(playerType);

                if (player.IsGuideFinished())
                {
                    continue;
                }

                player.Init(this, this.GuideControlPanel.transform);
                this._guidePlayers.Add(player);
            }
        }

        private void RemovePlayersIfFinished()
        {
            // Finished players are gathered first and removed after the loop, since removing from
            // _guidePlayers while enumerating it would throw. The list is only allocated when
            // something is finished.
            List<GuidePlayer> tobeRemovedList = null;
            foreach (var player in this._guidePlayers)
            {
                if (player.IsGuideFinished() == false)
                {
                    continue;
                }

                tobeRemovedList = tobeRemovedList ?? new List<GuidePlayer>();
                tobeRemovedList.Add(player);
            }

            if (tobeRemovedList == null)
            {
                return;
            }

            foreach (var player in tobeRemovedList)
            {
                player.Deinit();
                this._guidePlayers.Remove(player);

                // The finish is recorded after the player's controls have been returned.
                Contexts.World.SetGuideFinishedCallPre(player.GetTutorialID());
            }
        }

        private void TickPlayers()
        {
            // Example: with players [A, B, C] and none showing, C ticks with true. If C then shows
            // a step, B and A tick with false, so they can still hide steps but cannot show new
            // ones.
            var tryTurnOn = !this.IsPlayingGuideExists();

            for (var i = this._guidePlayers.Count - 1; i >= 0; --i)
            {
                var player = this._guidePlayers[i];
                player.TickStep(tryTurnOn);

                if (player.IsShowingAnyStep())
                {
                    tryTurnOn = false;
                }
            }
        }

        public void Update()
        {
            this.RemovePlayersIfFinished();

            // 튜토리얼 진행 중에는 뛰우지 않는다.
            if (this.TutorialHost.IsStartedTutorialPlayerExist)
            {
                return;
            }

            // 메인로비에서 몬스터 돌리는 거 스탑하기 위해 사용
            if (this.m_kProgressMapManager.IsAutoGoToNext || this.m_kProgressMapManager.IsPlayingAnimation)
            {
                return;
            }

            this.TickPlayers();
        }

        protected void OnDestroy()
        {
            // Returns every remaining step's pooled control.
            foreach (var player in this._guidePlayers)
            {
                player.Deinit();
            }
        }

        public bool IsPossibleAccountLevelUp()
        {
            return !this.IsPlayingGuideExists();
        }

        public bool IsBlockingBackButton()
        {
            return IsPlayingGuideExists();
        }

        public bool IsPlayingGuideExists()
        {
            foreach (var player in _guidePlayers)
            {
                if (player.IsShowingAnyStep())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
