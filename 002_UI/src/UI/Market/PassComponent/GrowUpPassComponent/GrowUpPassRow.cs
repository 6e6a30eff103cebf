/*
 * Drives one row of a staged reward pass, where each row stands for one chapter of a story book.
 * The row shows that chapter's area number and reward icons, and its animator shows whether the
 * row is locked, waiting, in progress, claimable or claimed. Init stores the row's ids, registers
 * the row as a listener on the story-book and achievement entities, and fills the reward panels.
 * Every listener callback and OnEnable lead into UpdateState, which picks the animator trigger
 * from the key item count, the last-rewarded chapter number and the assessment state. Claiming
 * sends a server request whose success callback advances the last-rewarded number, which triggers
 * UpdateState again.
 */
using System;
using System.Collections.Generic;
using FF;
using FF.Res;
using FF.Types.Valu;
using FENVOLIA.Backend;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Market.PassComponent.GrowUpPassComponent
{
    public class GrowUpPassRow : MonoBehaviour, IWorldStoryBookStateListener, IWorldAchieveAsmtStateListener, IWorldAchieveLastRewardNoListener, IWorldInvenAnyItemCountListener
    {
        /// <summary>
        /// One panel per reward slot in the prefab; Init shows as many panels as the assessment has
        /// rewards and hides the rest.
        /// </summary>
        public List<RewardIconPanel> RewardIconPanels;

        /// <summary>
        /// Serializable so the panel's scene references can be assigned in the inspector; each
        /// panel holds at most one spawned icon object under RewardIconSlot.
        /// </summary>
        [Serializable]
        public class RewardIconPanel
        {
            public GameObject GameObject;
        
            public GameObject RewardIconSlot;
            public Text RewardCountText;

            /// <summary>
            /// Icon instance spawned by UpdateRewardIconPanel, kept so it can be destroyed before a
            /// replacement is spawned or on CleanUp.
            /// </summary>
            private GameObject _rewardIcon;
            private ValuObj _valuObj;
            
            /// <summary>
            /// The value must be stored before both updates run, since each reads _valuObj; calling
            /// Init again replaces the previous icon instead of adding a second one.
            /// </summary>
            public void Init(ValuObj valuObj)
            {
                _valuObj = valuObj;
                UpdateRewardIconPanel();
                UpdateRewardCountText();
            }

            public void CleanUp()
            {
                _valuObj = null;
                ClearRewardIconPanel();
            }

            private void ClearRewardIconPanel()
            {
                if (_rewardIcon == null)
                {
                    return;
                }
                UnityEngine.Object.Destroy(_rewardIcon);
                _rewardIcon = null;
            }
            
            /// <summary>
            /// Only the CRN and ITM categories get an icon, and any other category leaves the slot
            /// empty once the old icon is cleared. CRN icons are looked up by currency type and ITM
            /// icons by item id, both in the same asset folder. If the prefab does not load, the
            /// slot stays empty.
            /// </summary>
            private void UpdateRewardIconPanel()
            {
                var itemSetObject = _valuObj;
                ClearRewardIconPanel();
                
                if (itemSetObject.category == "CRN")
                {
                    var assetPath = "UIImage/ValuIcons/";
                    var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", assetPath + itemSetObject.CRN.type);
                    if (asset != null)
                    {
                        _rewardIcon = asset.CreateInst(RewardIconSlot.transform, false);
                    }
                    return;
                }
                
                if (itemSetObject.category == "ITM")
                {
                    var assetPath = "UIImage/ValuIcons/" + itemSetObject.ITM.itemID;
                    var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", assetPath);
                    if (asset != null)
                    {
                        _rewardIcon = asset.CreateInst(RewardIconSlot.transform, false);
                    }
                }
            }

            /// <summary>
            /// Categories other than CRN and ITM show 0; the CRN amount is cast to int.
            /// </summary>
            private void UpdateRewardCountText()
            {
                var itemSetObject = _valuObj;
                var itemCount = 0;

                if (itemSetObject.category == "CRN")
                {
                    itemCount = (int)(itemSetObject.CRN.amount);
                }
                else if (itemSetObject.category == "ITM")
                {
                    itemCount = itemSetObject.ITM.count;
                }
                
                RewardCountText.text = string.Format("{0}", itemCount);
            }
        }
    
            
    
        /// <summary>
        /// Keeps OnEnable from running UpdateState before Init has set StoryBookID and _keyItemID.
        /// </summary>
        private bool _isInitialized = false;


        /// <summary>
        /// Null while the row is unbound; CleanUp and OnDestroy use this to decide whether there
        /// are story-book listeners to remove.
        /// </summary>
        public string StoryBookID { get; protected set; }
        /// <summary>
        /// Item whose inventory count gates the row: a missing entity or a count of zero shows a
        /// lock state.
        /// </summary>
        private string _keyItemID;

        public int RowIndex;
        public int ChapterIndex;

        public RectTransform RectTransform;
        public Animator Animator;

        public Text AreaNumberText;

        
        /// <summary>
        /// The inventory listener lasts as long as the component, unlike the per-story-book
        /// listeners added in Init, so CleanUp leaves it and only OnDestroy removes it.
        /// </summary>
        private void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
        }

        private void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
            
            if (StoryBookID != null)
            {
                Contexts.World.GetStoryBookEntity(StoryBookID).RemoveWorldStoryBookStateListener(this);

                var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
                achiCompE.RemoveWorldAchieveAsmtStateListener(this);
                achiCompE.RemoveWorldAchieveLastRewardNoListener(this);
            }
        }

        /// <summary>
        /// Readies the row for reuse. The listeners Init added are removed while StoryBookID still
        /// holds the id, and then the id and each reward panel are cleared. Because StoryBookID is
        /// then null, a later OnDestroy skips the removal.
        /// </summary>
        public void CleanUp()
        {
            ChapterIndex = 0;

            if (StoryBookID != null)
            {
                Contexts.World.GetStoryBookEntity(StoryBookID).RemoveWorldStoryBookStateListener(this);

                var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
                achiCompE.RemoveWorldAchieveAsmtStateListener(this);
                achiCompE.RemoveWorldAchieveLastRewardNoListener(this);
            }

            StoryBookID = null;

            foreach (var rewardIconPanel in RewardIconPanels)
            {
                rewardIconPanel.CleanUp();
            }

            _isInitialized = false;

        }


        /// <summary>
        /// Expects chapterIndex to be a valid index into the story book's Chapters. The listeners
        /// are added before UpdateState runs, so later entity changes also refresh the row.
        /// </summary>
        public void Init(int rowIndex, string storyBookID, int chapterIndex, string keyItemID)
        {
            RowIndex = rowIndex;
            ChapterIndex = chapterIndex;
            StoryBookID = storyBookID;
            _keyItemID = keyItemID;
            
            Contexts.World.GetStoryBookEntity(StoryBookID).AddWorldStoryBookStateListener(this);

            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            achiCompE.AddWorldAchieveAsmtStateListener(this);
            achiCompE.AddWorldAchieveLastRewardNoListener(this);

            // apply state
            UpdateState();
            
            // The area number comes through a chain: chapter, then its assessment, then the field
            // zone whose id is the assessment mission's RVInt cast to int.
            var chapter = Contexts.Meta.GD.Get<StoryBook>(storyBookID).Chapters[chapterIndex];
            var asmt = Contexts.GameData.Get<Asmt>(chapter.asmtID);
            var fz = Contexts.GameData.Get<FieldZoneV2>((int)asmt.Mission.RVInt);
            AreaNumberText.text = $"{fz.AreaNo}";
            
            
            // Example: with three panels and two rewards, panels 0 and 1 are shown and
            // initialised, and panel 2 is hidden without being initialised.
            for (var ii = 0; ii < RewardIconPanels.Count; ii++)
            {
                var rewardIconPanel = RewardIconPanels[ii];
                var hasProp = ii < asmt.rewValus.Count;
                rewardIconPanel.GameObject.SetActive(hasProp);
                
                if (hasProp)
                {
                    rewardIconPanel.Init(asmt.rewValus[ii]);
                }
            }


            _isInitialized = true;
        }


        /// <summary>
        /// Acts only when the key item is missing, by showing a toast; otherwise the click does
        /// nothing here.
        /// </summary>
        public void OnClickProgressButton()
        {
            var itemEntity = Contexts.World.GetItemEntity(_keyItemID);
            
            if (itemEntity == null || itemEntity.worldInvenItemCount.Value == 0)
            {
                UIOpener.OpenToastMessage("LOCAL_CLEAR_PASS_ROW_BUY_AREA_PASS");
            }
        }


        /// <summary>
        /// Only the row whose ChapterIndex equals the last-rewarded number can claim, and only
        /// while its assessment is done; any other case returns silently. Example: with last reward
        /// number 2, only the row for chapter 2 in the done state sends a request.
        /// </summary>
        public void OnClickReceiveRewardButton()
        {
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);

            if (ChapterIndex != achiCompE.worldAchieveLastRewardNo.Value)
            {
                return;
            }

            var asmtState = achiCompE.worldAchieveAsmtState.AsmtState;

            if (asmtState != GameEnums.AsmtState.done)
            {
                return;
            }

            ReceiveReward();
        }


        /// <summary>
        /// The entities and the next index are held in locals, so the callback updates these same
        /// values even if the row is cleaned up before the response arrives.
        /// </summary>
        private void ReceiveReward()
        {
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            var nextAchiIdx = ChapterIndex + 1;
            var storyBookE = Contexts.World.GetStoryBookEntity(StoryBookID);

            UIOpener.OpenLoadingUI("storybook/finishStoryAsmt");
            
            Net.server.storybook.finishStoryAsmt(StoryBookID, l3FuncRes => {

                // The loading UI is closed before the result is checked, so it is dismissed on
                // failure as well.
                UIOpener.CloseLoadingUI("storybook/finishStoryAsmt");
            
                var result = FuncHelper.FuncResFromL3Res<StoryFinishAsmt>(l3FuncRes);
                
                if (result.IsOK)
                {
                    Contexts.World.ApplyChanges(result);
                    
                    // Advancing the number and resetting the assessment to Waiting notify every
                    // row listening to this entity. This row then falls below the number and shows
                    // Obtained, and the next chapter's row matches it and shows Progressing.
                    achiCompE.ReplaceWorldAchieveLastRewardNo(nextAchiIdx);
                    achiCompE.ReplaceWorldAchieveAsmtState(GameEnums.AsmtState.Waiting, 0, 0);
                
                    storyBookE.ReplaceWorldStoryBookStartVal(result.startVal);
                    
                    UIOpener.OpenCommonValuPopupUI(result.addValuResults);
                }
            });
        }


        /// <summary>
        /// Catches up on changes missed while the row was disabled, since UpdateState returns early
        /// whenever the animator is not active and enabled.
        /// </summary>
        public void OnEnable()
        {
            if (!_isInitialized)
            {
                return;
            }
            
            UpdateState();
        }


        private void SetStatePending()
        {
            Animator.SetTrigger("Obtained");
        }


        /// <summary>
        /// Checks run in this order. A missing key item gives Lock0 for ITEM_AREA_PASS and Lock1
        /// for other keys. A chapter after the last-rewarded number gives Waiting, one before it
        /// gives Obtained, and the current chapter maps its assessment state. Example: with last
        /// number 3, chapter 5 gives Waiting, chapter 1 gives Obtained, and chapter 3 in state done
        /// gives Obtainable.
        /// </summary>
        public void UpdateState()
        {
            if (Animator == null || !Animator.isActiveAndEnabled)
            {
                return;
            }

            // Every trigger is reset first, so a trigger left from an earlier call cannot fire
            // after the one chosen now.
            foreach (var param in Animator.parameters)
            {
                Animator.ResetTrigger(param.name);
            }

            var itemEntity = Contexts.World.GetItemEntity(_keyItemID);

            if (itemEntity == null || itemEntity.worldInvenItemCount.Value == 0)
            {
                Animator.SetTrigger(_keyItemID.Equals("ITEM_AREA_PASS") ? "Lock0" : "Lock1");
                // Update with zero time makes the animator act on the trigger right away instead
                // of on its next frame.
                Animator.Update(0f);
                return;
            }

            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            
            if (ChapterIndex > achiCompE.worldAchieveLastRewardNo.Value)
            {
                Animator.SetTrigger("Waiting");
                Animator.Update(0.0f);
                return;
            }

            if (ChapterIndex < achiCompE.worldAchieveLastRewardNo.Value)
            {
                Animator.SetTrigger("Obtained");
                Animator.Update(0.0f);
                return;
            }
            
            switch (achiCompE.worldAchieveAsmtState.AsmtState)
            {
                case GameEnums.AsmtState.Waiting:
                case GameEnums.AsmtState.doing:
                    Animator.SetTrigger("Progressing");
                    break;
                
                case GameEnums.AsmtState.done:
                    Animator.SetTrigger("Obtainable");
                    break;
                    
                case GameEnums.AsmtState.finish:
                    Animator.SetTrigger("Obtained");
                    break;
                    
                // Any other state sets no trigger, so the animator stays in its current state.
                default:
                    break;
            }

            Animator.Update(0.0f);
            
        }

        /// <summary>
        /// Each listener callback ignores its arguments and recomputes the whole row state.
        /// </summary>
        public void OnWorldStoryBookState(WorldEntity entity, GameEnums.StoryBookState value)
        {
            UpdateState();
        }

        public void OnWorldAchieveAsmtState(WorldEntity entity, GameEnums.AsmtState asmtState, long currCnt, long maxCnt)
        {
            UpdateState();
        }

        public void OnWorldAchieveLastRewardNo(WorldEntity entity, int value)
        {
            UpdateState();
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            UpdateState();
        }
    }
}
