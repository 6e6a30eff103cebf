/*
 * Displays one story book chapter as a pass row: its mission text, its current progress count, a
 * reward card and an animator state that reflects the player's progress. Inventory listening runs
 * from Awake until OnDestroy. The story book and achievement listeners are added by Init(string,
 * int) and removed by Init() or OnDestroy, so a row must be cleared before it is bound again.
 * Every listener callback ends in UpdateState, which picks an animator trigger from whether an
 * area pass is held and how ChapterIndex compares with the last reward number, then updates the
 * lock icon.
 */
using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Market
{
    public partial class LocalClearPassRow : MonoBehaviour, IWorldStoryBookStateListener, IWorldAchieveAsmtStateListener, IWorldAchieveLastRewardNoListener, IWorldInvenAnyItemCountListener
    {
        /// <summary>
        /// Null while the row is unbound; OnDestroy, OnEnable and the inventory callback check it
        /// to skip book-specific work.
        /// </summary>
        public string StoryBookID { get; protected set; }
        public int ChapterIndex;

        /// <summary>
        /// Reward card that Init(string, int) creates under Slot and Init() destroys.
        /// </summary>
        private GameObject _valuCard;
        public LocalizedText MissionText;
        public Text MissionCountText;

        public RectTransform RectTransform;
        public Transform Slot;
        public Animator Animator;
        public AnimationButton ProgressButton;
        public GameObject UILock;

        private void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
        }

        private void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
            
            // Book listeners exist only while a book is bound, so they are removed only when an ID
            // is set.
            if (StoryBookID != null)
            {
                Contexts.World.GetStoryBookEntity(StoryBookID).RemoveWorldStoryBookStateListener(this);
                var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
                achiCompE.RemoveWorldAchieveAsmtStateListener(this);
                achiCompE.RemoveWorldAchieveLastRewardNoListener(this);
            }
        }

        public void Init()
        {
            ChapterIndex = 0;

            if (StoryBookID != null)
            {
                // Listeners are removed using the old ID before StoryBookID is nulled; once it is
                // null, the entities could no longer be looked up.
                Contexts.World.GetStoryBookEntity(StoryBookID).RemoveWorldStoryBookStateListener(this);
                var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
                achiCompE.RemoveWorldAchieveAsmtStateListener(this);
                achiCompE.RemoveWorldAchieveLastRewardNoListener(this);
            }
            
            StoryBookID = null;

            MissionText.SetText(string.Empty);
            MissionCountText.text = string.Empty;
            if (_valuCard != null)
            {
                Destroy(_valuCard);
            }
        }

        public void Init(string storyBookID, int chapterIndex)
        {
            // The ID and index are set before subscribing and calling UpdateState, because both
            // read them.
            ChapterIndex = chapterIndex;
            StoryBookID = storyBookID;

            Contexts.World.GetStoryBookEntity(StoryBookID).AddWorldStoryBookStateListener(this);
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            achiCompE.AddWorldAchieveAsmtStateListener(this);
            achiCompE.AddWorldAchieveLastRewardNoListener(this);
            UpdateState();
            
            var chapter = Contexts.Meta.GD.Get<StoryBook>(storyBookID).Chapters[chapterIndex];
            var asmt = Contexts.GameData.Get<Asmt>(chapter.asmtID);
            
            UpdateMissionText();
            UpdateMissionCountText();

            // Only the first reward entry gets a card; an assignment with no rewards leaves Slot
            // empty.
            if (asmt.rewValus.Count > 0)
            {
                _valuCard = ValuCardGrid.CreateValuCard(asmt.rewValus[0]);
                if (_valuCard != null)
                {
                    _valuCard.transform.SetParent(Slot, false);
                }
            }
        }

        void UpdateMissionText()
        {
            var chapter = Contexts.Meta.GD.Get<StoryBook>(StoryBookID).Chapters[ChapterIndex];
            var asmt = Contexts.GameData.Get<Asmt>(chapter.asmtID);
            var missionText = Contexts.Start.GetWSCondText(asmt.Mission);
            MissionText.SetText(missionText);
        }
        
        void UpdateMissionCountText()
        {
            
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            var asmtStateComponent = achiCompE.worldAchieveAsmtState;
            
            // Shows a count such as "3/10" only on the chapter equal to the last reward number,
            // and only while its assignment is in the doing state; every other row gets an empty
            // count.
            if (ChapterIndex == achiCompE.worldAchieveLastRewardNo.Value)
            {
                if (asmtStateComponent.AsmtState == GameEnums.AsmtState.doing)
                {
                    MissionCountText.text = $"{achiCompE.worldAchieveAsmtState.CurrCnt}/{achiCompE.worldAchieveAsmtState.MaxCnt}";
                    return;
                }
            }

            MissionCountText.text = string.Empty;
        }

        void UpdateUnlockIcon()
        {
            int value = Contexts.World.GetAchieveCompleteEntity(StoryBookID).worldAchieveLastRewardNo.Value;
            bool state = false;

            // The lock shows only for chapters after the last reward number; for example, with
            // last reward number 2, chapters 3 and up are locked and chapters 0 to 2 are not.
            if (ChapterIndex == value)
            {
                state = false;
            }
            else if (ChapterIndex > value)
            {
                state = true;
            }
            else
            {
                state = false;
            }

            UILock.SetActive(state);
        }


        public void OnClickProgressButton()
        {
            var itemEntity = Contexts.World.GetItemEntity("ITEM_AREA_PASS");
            // Without a held area pass, the click only shows a toast message.
            if (itemEntity == null || itemEntity.worldInvenItemCount.Value == 0)
            {
                FF.UIOpener.OpenToastMessage("LOCAL_CLEAR_PASS_ROW_BUY_AREA_PASS");
                return;
            }
        }

        public void OnClickReceiveRewardButton()
        {
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            // A reward can be claimed only from the current chapter, and only while its assignment
            // is Pending.
            if (ChapterIndex == achiCompE.worldAchieveLastRewardNo.Value)
            {
                if (achiCompE.worldAchieveAsmtState.AsmtState == GameEnums.AsmtState.Pending)
                {
                    ReceiveReward();
                }
            }
        }

        public void OnEnable()
        {
            // An unbound pooled row has nothing to refresh.
            if (StoryBookID != null)
            {
                UpdateState();
            }
        }

        private void SetStatePending()
        {
            Animator.SetTrigger("Finish");
        }

        public void UpdateState()
        {
            var itemEntity = Contexts.World.GetItemEntity("ITEM_AREA_PASS");
            // With no area pass, every row shows None and the progress button is disabled; the
            // early return also skips the lock icon update.
            if (itemEntity == null || itemEntity.worldInvenItemCount.Value == 0)
            {
                Animator.SetTrigger("None");
                ProgressButton.Interactable = false;
                return;
            }
            
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            // Rows after the current chapter show Doing and earlier ones show Finish. The current
            // chapter follows its assignment state: locked and doing show Doing, Pending shows
            // Done, and done shows Finish.
            if (ChapterIndex > achiCompE.worldAchieveLastRewardNo.Value)
            {
                Animator.SetTrigger("Doing");
                ProgressButton.Interactable = true;
            }
            else if (ChapterIndex < achiCompE.worldAchieveLastRewardNo.Value)
            {
                Animator.SetTrigger("Finish");
            }
            else
            {
                switch (achiCompE.worldAchieveAsmtState.AsmtState)
                {
                    case GameEnums.AsmtState.locked:
                    case GameEnums.AsmtState.doing:
                        {
                            Animator.SetTrigger("Doing");
                            ProgressButton.Interactable = true;
                            break;
                        }
                    case GameEnums.AsmtState.Pending:
                        {
                            Animator.SetTrigger("Done");
                            break;
                        }
                    case GameEnums.AsmtState.done:
                        {
                            Animator.SetTrigger("Finish");
                            break;
                        }
                }
            }

            UpdateUnlockIcon();
        }

        public void OnWorldStoryBookState(WorldEntity entity, GameEnums.StoryBookState value)
        {
            UpdateState();
        }

        public void OnWorldAchieveAsmtState(WorldEntity entity, GameEnums.AsmtState asmtState, long currCnt, long maxCnt)
        {
            UpdateState();
            // The progress counts feed the count text as well as the state, so both are refreshed.
            UpdateMissionCountText();
        }

        public void OnWorldAchieveLastRewardNo(WorldEntity entity, int value)
        {
            UpdateState();
            // Moving the last reward number changes which row is current, so both the state and
            // the count text are refreshed.
            UpdateMissionCountText();
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            // This listener is added in Awake, so it can fire before any book is bound, and
            // UpdateState reads the bound book's achievement entity.
            if (StoryBookID == null)
            {
                return;
            }

            UpdateState();
        }
    }
}
