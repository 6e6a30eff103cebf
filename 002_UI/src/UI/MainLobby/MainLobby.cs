/*
 * Runs the main lobby tab: the progress map, the enter button, the battle-scene marquee, chat and
 * help popups. Initialize wires the progress map to the field title and to OnClickEnterButton, and
 * ties the enter button's touch panel to the map's animation state. Enabling and disabling the tab
 * shows or hides the idle battle view through the event manager. Entering a battle creates an
 * EnterAnimation; its finish event advances the map, opens the zone popup and lifts the touch
 * block cover. Start must run before Update and OnEnable do their work, since it sets the marquee
 * queue and the started flag.
 */
using System.Collections.Generic;
using FF;
using FF.Res;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using FieldZoneV2 = GameData.JsonObject.FieldZoneV2;

namespace UI.MainLobby
{
    public class MainLobby : MainTab, UI.TutorialSupport.IMainLobbyUI
    {
        [SerializeField] private UIFieldTitleInfo m_kFieldTitleInfo;
        [SerializeField] public ProgressMapManager m_kProgressMapManager;
        [SerializeField] private Amoubt_Market m_Amoubt_Market;

        public ProgressMapManager GetProgressMapManager
        {
            get
            {
                return m_kProgressMapManager;
            }
        }

        public GameObject GetChestBox
        {
            get
            {
                return m_kProgressMapManager.GetChestBoxObject;
            }
        }

        public EnterButton EnterButton;
        public GameObject JoinQQBtn;

        public GameObject chattingConsole;
        public GameObject openChattingConsoleButton;

        public override void Initialize()
        {
            m_kProgressMapManager.Initialize(m_kFieldTitleInfo, OnClickEnterButton);
            // The enter button cannot be touched while the progress map is animating; the next
            // line applies the same rule at once for the current state.
            m_kProgressMapManager.IsPlayingAnimationChangedEvent += (sender, args) => {
                EnterButton.TouchPanel.SetActive(!m_kProgressMapManager.IsPlayingAnimation);
            };
            EnterButton.TouchPanel.SetActive(!m_kProgressMapManager.IsPlayingAnimation);
        }

        private bool _started=false;

        private void Start()
        {
            // Lets OnEnable skip the first enable, which happens before Start, so the battle view
            // and market are updated only on later enables.
            _started = true;
            // Uses the world's queue itself when one exists, or else an empty queue, so Update's
            // Count check always has a list.
            marqueeList = Contexts.World.hasWorldIdleStackMarqueeQueue ? Contexts.World.worldIdleStackMarqueeQueue.marQueeQueue : new Queue<string>();
        }

        Queue<string> marqueeList;
        GameObject marqueeObj;
        /// <summary>
        /// Seconds to wait before the next Initialize; it starts at 0, so the first message shows
        /// on the first frame in BattleScene.
        /// </summary>
        float marqueeTime;
        float tempMarqueeTime;
        
        private void Update()
        {
            if(marqueeList.Count>0)
            {
                if(SceneManager.GetActiveScene().name=="BattleScene")
                {
                    if(marqueeObj==null)
                    {
                        var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_new", "SceneUI/MarqueeMessage");
                        marqueeObj = asset.CreateInst(transform);
                    }

                    // Uses unscaled time, so a paused or slowed time scale does not stretch the
                    // marquee delay.
                    tempMarqueeTime += Time.unscaledDeltaTime;

                    if(tempMarqueeTime>=marqueeTime)
                    {
                        var marqueeMsg= marqueeObj.GetComponent<MarqueeMessage>();
                        
                        marqueeMsg.Initialize();
                        tempMarqueeTime = 0.0f;
                        // The next wait is the message's trueTime plus one second: with a trueTime
                        // of 4, it is re-initialized after 5 unscaled seconds.
                        marqueeTime = marqueeMsg.trueTime + 1.0f;
                    }
                }
            }
        }

        public override void EnableTab(bool enabled)
        {
            gameObject.SetActive(enabled);
        }

        private void OnEnable()
        {
            if(!_started)
            {
                return;
            }

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
                delegate (IBattleViewEventHandler handler, BaseEventData data) {handler.ShowBattleView("IdleBattle", true);}
            );
            m_Amoubt_Market.UpdateOpenState(true);
        }

        private void OnDisable()
        {
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
                delegate (IBattleViewEventHandler handler, BaseEventData data) {handler.HideIdleBattle();}
            );
        }

        public void OnClickEnterButton()
        {
            // Example: at zone 5 with a last zone number of 10, zone 6 data is loaded; at zone 10
            // or above only the toast is shown.
            int zoneToTry = Contexts.World.worldMainDungeonZone.Zone;

            int lastZoneNumber = Contexts.GetConstant<int>("LAST_ZONE_NUMBER");
            if (zoneToTry >= lastZoneNumber)
            {
                UIOpener.OpenToastMessage("TOASTMSG_CONTENTS_NOT_OPEN");
                return;
            }

            var zoneInfo = Contexts.GameData.Get<FieldZoneV2>(zoneToTry + 1);
            if (zoneInfo == null)
            {
                // Missing next-zone data still turns off the touch block cover, so input is not
                // left blocked.
                GameInst.EventManager.TriggerEvent<IActivateTouchBlockCoverEventHandler>(
                                            delegate (IActivateTouchBlockCoverEventHandler handler, BaseEventData data) { handler.OnActivateTouchBlockCoverEvent(false); }
                                        );

                return;
            }

            var newAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_fieldbattle", "EnterAnimation");
            var goEA = newAsset.CreateInst(UIBattle.Instance.transform);
            var enterAnimation = goEA.GetComponent<EnterAnimation>();
            enterAnimation.Init(m_kProgressMapManager.GetNextChanllangeZonePosition());
            // When the animation ends, this listener destroys it, advances the map, opens the
            // popup and then lifts the touch block cover.
            enterAnimation.AnimationFinishedEvent.AddListener(()=>{
                
                Destroy(goEA);
                m_kProgressMapManager.OnFinishAutoGoToNextState();
                UIOpener.OpenMenuUI(
                    "ui_fieldbattle",
                    "ZoneEnterPopup",
                    (go) => {
                        // The popup gets the current zone number, not the next one loaded above.
                        go.GetComponent<ZoneEnterPopup>().Init(zoneToTry);
                    }
                );
                GameInst.EventManager.TriggerEvent<IActivateTouchBlockCoverEventHandler>(
                                            delegate (IActivateTouchBlockCoverEventHandler handler, BaseEventData data) { handler.OnActivateTouchBlockCoverEvent(false); }
                                        );
            });
            enterAnimation.Play();
        }

        public bool IsProgressMapPlayingAnimation()
        {
            // Unity's null check makes this false once the manager is destroyed, rather than
            // throwing.
            return (m_kProgressMapManager && m_kProgressMapManager.IsPlayingAnimation);
        }

        public void OnClickOpenChattingConsoleBtn()
        {
            var conditionKey = "chatting_open";
            // A locked chat shows the unlock toast and leaves both the console and its open button
            // as they are.
            if (!Contexts.World.IsUnlocked(conditionKey))
            {
                UIOpener.OpenRequireUnlockToastMessage(conditionKey);
                return;
            }

            chattingConsole.SetActive(true);
            openChattingConsoleButton.SetActive(false);
        }


        public void OnClickJoinQQ()
        {
            JalsaViaSDKBase.Instance.JoinQQGroup();
        }

        public void OnClickOpenHelpPanel()
        {
            UIOpener.OpenMenuUI("ui_optionmenu", "HelperPopup", (go) =>
            {
                go.GetComponent<HelpPopup>().Initialize();
            });
        }

        public void OnClickOpenGetSoonPanel()
        {
            UIOpener.OpenMenuUI("ui",
                "MainScreen/MainLobby/GetSoonRewardPopup",
                (go) =>
                {
                    go.GetComponent<GetSoonRewardPopup>().Initialize();
                });
        }
    }
}
