/*
 * Drives one card slot of the train-station recruit result. It shows a silhouette and a unit card
 * for a single gacha reward, then plays grade-specific animations, sounds and release effects as
 * the player presses, holds and releases the card. Initialize must run first, because it builds
 * the grade-to-effect map and wires the touch listener that calls the OnTouchDown, OnTouchHold and
 * OnTouchUp handlers. Reset reuses that wiring for a new reward after CleanUp. Animator trigger
 * names join an action prefix and a rarity word, and the last one is kept so PlayResetAnim can
 * clear it. OnEnable reads the open animation state to choose between the silhouette result pose
 * and a card reset, and OnFinishCardOpenAnimation reports completion through the stored callback.
 */
using System;
using System.Collections.Generic;
using FF;
using FF.Types.Valu;
using GameData.JsonObject;
using Meta;
using UI.ButtonComponents;
using UI.UnitCard.Valu;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Village.TrainStation
{
    public class TrainStationGachaSlot : MonoBehaviour
    {
        /// <summary>
        /// Card animator: its triggers are named prefix plus rarity word, such as
        /// "touch_exit_epic", plus "reset".
        /// </summary>
        [SerializeField]                        private Animator                                         m_kAnimator;
        [SerializeField]                        private BaseButton                                       m_kButton;
        [SerializeField]                        private Transform                                        m_kSilhouetteBase;
        [SerializeField]                        private ValuUnitCard                                     m_kUnitCard;
        /// <summary>
        /// Release effect objects, one per grade band; Initialize reads indexes 0 to 3, so at least
        /// four entries must be assigned.
        /// </summary>
        [SerializeField]                        private List<GameObject>                                 m_listTouchReleaseEffectObj;
        [SerializeField]                        private TrainStationGachaSlotTouchEventListener          m_kCardTouchListener;
        [SerializeField] public                 GameObject                                               UnitCardTouchPanel;

                                                 /// <summary>
                                                 /// Silhouette instance created under
                                                 /// m_kSilhouetteBase; it is destroyed and replaced
                                                 /// whenever a new unit is set.
                                                 /// </summary>
                                                 private GameObject                                      m_kSilhouetteObject;
                                                 private GameData.JsonObject.Unit                        m_kUnitData;
                                                 private Action<TrainStationGachaSlot>                   m_funcOnFinishOpenAnimation;
                                                 /// <summary>
                                                 /// Maps each grade to one release effect; several
                                                 /// grades share the same object.
                                                 /// </summary>
                                                 private Dictionary<GameEnums.GradeName, GameObject>     m_dicTouchReleaseEffectObjs;
                                                 /// <summary>
                                                 /// Last trigger set on m_kAnimator, kept so
                                                 /// PlayResetAnim can clear a trigger the animator has
                                                 /// not consumed yet.
                                                 /// </summary>
                                                 private string                                          m_strLastPlayTriggerName = string.Empty;
                                                 private Animator                                        m_kSilhouetteAnimator;
                                                 private RectTransform                                   m_kRectTransform;
                                                 /// <summary>
                                                 /// Looping hold sound; it is stopped and dropped on
                                                 /// release.
                                                 /// </summary>
                                                 private AudioSource                                     m_kTouchHoldAudioSource;
        
                                                 /// <summary>
                                                 /// Last card animation requested, or FINISH once the
                                                 /// open animation has reported back; CleanUp sets it
                                                 /// to NONE.
                                                 /// </summary>
                                                 public ETrainGachaCardAnimState                         OpenAnimationState { get; private set; }

                                                 /// <summary>
                                                 /// When true, PlayCardOpenSFX plays nothing;
                                                 /// Initialize and OnFinishCardOpenAnimation turn it
                                                 /// off.
                                                 /// </summary>
                                                 private bool muteSfx = false;

                                                 /// <summary>
                                                 /// OnEnable can run before Initialize has created the
                                                 /// silhouette animator, so it does nothing until this
                                                 /// is set.
                                                 /// </summary>
                                                 private bool _isInitialized = false;
        private void OnEnable()
        {
            if (!_isInitialized)
                return;

            // A slot whose card already opened shows the silhouette result pose when re-enabled;
            // any other state replays the card reset.
            if (OpenAnimationState == ETrainGachaCardAnimState.FINISH)
            {
                m_kSilhouetteAnimator.SetTrigger("result");
            }
            else
            {
                PlayResetAnim();
            }
        }

        /// <summary>
        /// Must run before Reset or any touch, because it wires the touch callbacks, builds the
        /// grade map and creates the first silhouette and card from the reward's unit id.
        /// </summary>
        public void Initialize(FF.Res.AddValuResult kValuResult, Action<TrainStationGachaSlot> funcOnFinishOpenAnimation)
        {
            this._isInitialized = true;
            ValuObj valuObj = kValuResult.valuObj;
            var unitData = Contexts.GameData.Get<GameData.JsonObject.Unit>(valuObj.UNT.unitID);
            this.m_kUnitData = unitData;
            this.m_funcOnFinishOpenAnimation = funcOnFinishOpenAnimation;

            this.m_kRectTransform = base.gameObject.GetComponent<RectTransform>();
            // Band mapping: Common, Rare and Epic use effect 0; Hero and Heroic use effect 1;
            // Legendary and Mythic use effect 2; Ideo and IdeoLegend use effect 3. Any grade not
            // added here hits the error log in PlayTouchReleaseEffect.
            this.m_dicTouchReleaseEffectObjs = new Dictionary<GameEnums.GradeName, GameObject>(this.m_listTouchReleaseEffectObj.Count);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Common, this.m_listTouchReleaseEffectObj[0]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Rare, this.m_listTouchReleaseEffectObj[0]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Epic, this.m_listTouchReleaseEffectObj[0]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Hero, this.m_listTouchReleaseEffectObj[1]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Heroic, this.m_listTouchReleaseEffectObj[1]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Legendary, this.m_listTouchReleaseEffectObj[2]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Mythic, this.m_listTouchReleaseEffectObj[2]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.Ideo, this.m_listTouchReleaseEffectObj[3]);
            this.m_dicTouchReleaseEffectObjs.Add(GameEnums.GradeName.IdeoLegend, this.m_listTouchReleaseEffectObj[3]);

            this.m_kCardTouchListener.Initialize(this.m_kButton,
                                                 OnTouchDownGachaCard,
                                                 OnTouchHoldGachaCard,
                                                 OnTouchUpGachaCard);

            // The button stays hidden until FinishIntroSilhoutteAnimation enables it, so the card
            // cannot be touched during the silhouette intro.
            this.m_kButton.gameObject.SetActive(false);
            this.SetUnitSilhouette(unitData);
            this.SetUnitCard(unitData);

            this.IsMuteSfx(false);
        }

        /// <summary>
        /// Swaps in a new reward without re-wiring. CleanUp clears the slot's state, but the grade
        /// map and touch listener from Initialize are kept.
        /// </summary>
        public void Reset(FF.Res.AddValuResult kValuResult)
        {
            this.CleanUp();

            ValuObj valuObj = kValuResult.valuObj;
            var unitData = Contexts.GameData.Get<GameData.JsonObject.Unit>(valuObj.UNT.unitID);
            this.m_kUnitData = unitData;

            this.SetUnitSilhouette(unitData);
            this.SetUnitCard(unitData);
        }

        private void SetUnitSilhouette(GameData.JsonObject.Unit kUnitData)
        {
            // Replaces any earlier silhouette so only one instance lives under the base.
            if (this.m_kSilhouetteObject != null)
            {
                UnityEngine.Object.Destroy(this.m_kSilhouetteObject);
                this.m_kSilhouetteObject = null;
            }

            string strFamilyName = $"{kUnitData.family_s.ToString().ToLower()}_sil";        // family_s == meat -> meat_sil
            string strSilhouettePrefabPath = $"Units/Silhouette/{strFamilyName}";
            PrefabAsset kSilhouetteAsset = Contexts.Meta.AssetService.LoadAssetPrefab("units", strSilhouettePrefabPath);

            this.m_kSilhouetteObject = kSilhouetteAsset.CreateInst(this.m_kSilhouetteBase, worldPositionStays: false);
            // Moving the silhouette to first sibling puts it behind the base's other children in
            // UI draw order.
            this.m_kSilhouetteObject.transform.SetAsFirstSibling();
            // This animator on the new instance receives the "result" and "outro" triggers.
            this.m_kSilhouetteAnimator = this.m_kSilhouetteObject.GetComponent<Animator>();
        }

        private void SetUnitCard(GameData.JsonObject.Unit kUnitData)
        {
            this.m_kUnitCard.Initialize(kUnitData);
        }

        public ValuUnitCard GetUnitcard()
        {
            return this.m_kUnitCard;
        }

        private void OnTouchDownGachaCard()
        {
            this.PlayTouchDownAnim();
            this.PlayTouchDownSFX();
        }

        private void OnTouchHoldGachaCard()
        {
            // The hold callback fires every frame while the card is held, so the loop sound starts
            // only when none is playing.
            if (this.m_kTouchHoldAudioSource != null && this.m_kTouchHoldAudioSource.isPlaying)
                return;

            this.PlayTouchHoldSFX();
        }

        private void OnTouchUpGachaCard()
        {
            // Stops the hold loop so it does not outlast the press; dropping the reference lets
            // the next hold start a fresh loop.
            if (this.m_kTouchHoldAudioSource != null && this.m_kTouchHoldAudioSource.isPlaying)
            {
                this.m_kTouchHoldAudioSource.Stop();
                this.m_kTouchHoldAudioSource = null;
            }

            // For example, a Hero unit activates effect object 1, which stays active until CleanUp
            // turns it off.
            this.PlayTouchReleaseEffect(this.m_kUnitData.GradeName);
            this.PlayTouchUpAnim();
        }

        /// <summary>
        /// Called when the open animation completes; the owner's callback, set by Initialize,
        /// receives this slot.
        /// </summary>
        public void OnFinishCardOpenAnimation()
        {
            this.OpenAnimationState = ETrainGachaCardAnimState.FINISH;
            this.IsMuteSfx(false);
            this.m_funcOnFinishOpenAnimation.Invoke(this);
        }

        public void PlayTouchDownAnim()
        {
            this.PlayCardAnim(ETrainGachaCardAnimState.TOUCH_DOWN);
        }
        
        public void PlayTouchUpAnim()
        {
            this.PlayCardAnim(ETrainGachaCardAnimState.TOUCH_UP);
        }

        public void PlaySkipAnim()
        {
            this.PlayCardAnim(ETrainGachaCardAnimState.SKIP);
        }

        public void PlayDirectAnim()
        {
            this.PlayCardAnim(ETrainGachaCardAnimState.DIRECT);
        }

        private void PlayCardAnim(ETrainGachaCardAnimState eAnimState)
        {
            // Sibling order sets draw order among the slots: Rare cards move behind their
            // siblings, and Legendary or Mythic cards move in front so they draw over the others.
            if (this.m_kUnitData.GradeName == GameEnums.GradeName.Rare)
            {
                this.m_kRectTransform.SetAsFirstSibling();
            }
            else if (this.m_kUnitData.GradeName == GameEnums.GradeName.Legendary || this.m_kUnitData.GradeName == GameEnums.GradeName.Mythic)
            {
                this.m_kRectTransform.SetAsLastSibling();
            }

            this.OpenAnimationState = eAnimState;

            // For example, TOUCH_UP with rarity_s 3 gives "touch_exit_" plus "epic", which is the
            // trigger "touch_exit_epic".
            string strAnimPrefix = GetTriggerName(eAnimState);
            string strGradeType = GetGradeName((int)this.m_kUnitData.rarity_s);
            string strAnimType = $"{strAnimPrefix}{strGradeType}";
            this.m_kAnimator.SetTrigger(strAnimType);
            // Kept so a later reset can clear this trigger if the animator has not consumed it.
            this.m_strLastPlayTriggerName = strAnimType;
        }

        public void PlayResetAnim()
        {
            // The name is null after CleanUp and empty before any trigger; both cases skip the
            // clear.
            if (!string.IsNullOrEmpty(this.m_strLastPlayTriggerName))
                m_kAnimator.ResetTrigger(this.m_strLastPlayTriggerName);    // 이전에 Trigger를 발동시킨 상태라면 Reset
            
            this.m_kAnimator.SetTrigger("reset");
        }

        /// <summary>
        /// Needs a silhouette created by SetUnitSilhouette.
        /// </summary>
        public void PlaySilhoutteOutroAnimaton()
        {
            this.m_kSilhouetteAnimator.SetTrigger("outro");
        }

        /// <summary>
        /// Muting affects only this open sound; the touch-down, hold and release sounds ignore
        /// muteSfx.
        /// </summary>
        public void PlayCardOpenSFX()
        {
            if (this.muteSfx)
                return;
            
            this.PlayTouchUpSFX();
        }

        /// <summary>
        /// Showing the button makes the card touchable once the silhouette intro is done.
        /// </summary>
        public void FinishIntroSilhoutteAnimation()
        {
            this.m_kButton.gameObject.SetActive(true);
        }


                                                  
        /// <summary>
        /// Maps rarity_s to the word used in trigger names and sound choice: 0 is common, 1 to 2
        /// rare, 3 to 4 epic, 5 gold. Any other value logs two errors, the second with the unit id,
        /// and returns null.
        /// </summary>
        private string GetGradeName(int nRarity)
        {
            if (nRarity == 0)
                return "common";
            else if (nRarity == 1 || nRarity == 2)
                return "rare";
            else if (nRarity == 3 || nRarity == 4)
                return "epic";
            else if (nRarity == 5)
                return "gold";
            
            Debug.LogError("没有此卡 - Rarity - : " + nRarity);
            Debug.LogError("没有此卡 - id - : " + this.m_kUnitData.id);
            return null;
        }

        /// <summary>
        /// States without a case, such as NONE or FINISH, get an empty prefix.
        /// </summary>
        private string GetTriggerName(ETrainGachaCardAnimState eAnimState)
        {
            string strAnimPrefix = string.Empty;
            switch(eAnimState)
            {
                case ETrainGachaCardAnimState.TOUCH_DOWN:
                    strAnimPrefix = "touch_";
                    break;
                case ETrainGachaCardAnimState.TOUCH_UP:
                    strAnimPrefix = "touch_exit_";
                    break;
                case ETrainGachaCardAnimState.SKIP:
                    strAnimPrefix = "skip_";
                    break;
                case ETrainGachaCardAnimState.DIRECT:
                    strAnimPrefix = "direct_";
                    break;
            }

            return strAnimPrefix;
        }

        /// <summary>
        /// A grade missing from the map logs an error and shows no effect.
        /// </summary>
        private void PlayTouchReleaseEffect(GameEnums.GradeName eGradeName)
        {
            if (!this.m_dicTouchReleaseEffectObjs.ContainsKey(eGradeName))
            {
                Debug.LogError($"没有此卡 - GradeName - : {eGradeName}");
                return;
            }

            this.m_dicTouchReleaseEffectObjs[eGradeName].SetActive(true);
        }

        private void PlayTouchDownSFX()
        {
            Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_002");
        }

        private void PlayTouchHoldSFX()
        {
            // Common, rare and epic each have their own loop, and gold uses the epic loop. A null
            // grade word plays nothing and leaves m_kTouchHoldAudioSource unchanged.
            string strGradeType = GetGradeName((int)this.m_kUnitData.rarity_s);
            switch (strGradeType)
            {
                case "common":
                    this.m_kTouchHoldAudioSource = Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_003", true);
                    break;
                case "rare":
                    this.m_kTouchHoldAudioSource = Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_004", true);
                    break;
                case "epic":
                    this.m_kTouchHoldAudioSource = Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_005", true);
                    break;
                case "gold":
                    this.m_kTouchHoldAudioSource = Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_005", true);
                    break;
            }
        }

        private void PlayTouchUpSFX()
        {
            // Uses the same grade choice as the hold sound, with gold sharing the epic open sound.
            string strGradeType = GetGradeName((int)this.m_kUnitData.rarity_s);
            switch (strGradeType)
            {
                case "common":
                    Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_006");
                    break;
                case "rare":
                    Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_007");
                    break;
                case "epic":
                    Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_008");
                    break;
                case "gold":
                    Controllers.AudioController.PlaySFX("UI_RECRUIT_SCENE_008");
                    break;
            }
        }

        public void IsMuteSfx(bool isMute)
        {
            muteSfx = isMute;
        }

        /// <summary>
        /// Puts the touch listener back to NONE so the next card can be pressed. Without that, the
        /// listener stays in TOUCH_UP and ignores presses. The card and button are also hidden
        /// again.
        /// </summary>
        private void CleanUp()
        {
            this.OpenAnimationState = ETrainGachaCardAnimState.NONE;
            
            if (this.m_kSilhouetteObject != null)
            {
                UnityEngine.Object.Destroy(this.m_kSilhouetteObject);
                this.m_kSilhouetteObject = null;
            }
            
            this.m_strLastPlayTriggerName = null;

            for(int i = 0; i < this.m_listTouchReleaseEffectObj.Count; ++i)
            {
                this.m_listTouchReleaseEffectObj[i].SetActive(false);
            }

            this.m_kCardTouchListener.Reset();

            this.m_kUnitCard.Clear();
            this.m_kUnitCard.gameObject.SetActive(false);
            this.m_kButton.gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            if(this.m_listTouchReleaseEffectObj != null)
            {
                this.m_listTouchReleaseEffectObj.Clear();
            }

            if(this.m_dicTouchReleaseEffectObjs != null)
            {
                this.m_dicTouchReleaseEffectObjs.Clear();
            }

            this.m_listTouchReleaseEffectObj = null;
            this.m_dicTouchReleaseEffectObjs = null;
            this.m_kAnimator = null;
            this.m_kButton = null;
            this.m_kSilhouetteBase = null;
            this.m_kUnitCard = null;
            this.m_kSilhouetteObject = null;
            this.m_kUnitData = null;
            this.m_funcOnFinishOpenAnimation = null;
            this.m_strLastPlayTriggerName = string.Empty;
            this.m_kTouchHoldAudioSource = null;
        }

        /// <summary>
        /// Opens a unit info popup for this slot's unit. It creates a temporary world unit from the
        /// unit id and computes its UI stats for the main battle party. The unit is marked
        /// destroyed when the popup closes, so it lasts only as long as the popup.
        /// </summary>
        public void OnClickUnitCard(UnityEngine.EventSystems.BaseEventData ev)
        {
            UIOpener.OpenMenuUI("ui_villagehall", "UpgradeCompleted", (go) =>
            {
                var popup = go.GetComponent<UI.Temple.UpgradeCompleted>();

                var wiUnitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(m_kUnitData.id, 1, GameEnums.PartyType.MainBattle.ToString());
                
                Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStats(wiUnitE, GameEnums.PartyType.MainBattle.ToString());
                popup.Init(wiUnitE.id.Value);

                popup.TitleText.text = Contexts.Meta.TextService.Get("POPUP_CHARACTER_INFO_TITLE");
                popup.CloseEvent += (sender, args) =>
                {
                    wiUnitE.isWorldDestroyed = true;
                };
            });
        }
    }
}
