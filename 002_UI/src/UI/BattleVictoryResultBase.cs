using FF;
using System.Collections;
using UI.Field;
using UI.IconGrids;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using FF.Data;
using FF.Events;
using FF.Res;
using FF.Types;
using FF.Types.Valu;
using FF.UI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Snd = Controllers.AudioController;
using ValuIcon = UI.IconGrids.ValuIconGrid;

namespace UI
{
    public class BattleVictoryResultBase : T2MenuUI
    {
        public GameObject buttonPanel;
        public GameObject victoryEff;
        public GameObject homeButton;
        public GameObject nextButton;
        public FieldBattleVictoryReward rewardImage;

        protected List<AddValuResult> _addValuResults;
        private bool _animationFinished;
        [SerializeField]
        protected ValuIconGrid m_kValuIconGrid;
		protected string _battleName;

        protected bool isInitialized;

        public Animator Animator;
        /// <summary>
        /// The victory effect starts in Awake, and the 2 second timer begins along with it.
        /// </summary>
        protected virtual void Awake()
        {
            this.victoryEff.SetActive(true);
            this.victoryEff.GetComponent<Animator>().SetTrigger("victory_no_return");
            StartCoroutine(AnimationFinished());
        }

        /// <summary>
        /// isInitialized is set in Start, so the first OnEnable, which runs before Start, skips the
        /// Idle trigger; later enables reset the animator to Idle.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            isInitialized = true;
        }
        
        protected void OnEnable()
        {
            if (!isInitialized)
            {
                return;
            }
            
            Animator.SetTrigger("Idle");
        }
       
        /// <summary>
        /// The buttons appear only after both the timer has ended and the results have arrived,
        /// whichever comes last; the flag is cleared so this runs once.
        /// </summary>
        private void Update()
        {
            if(_animationFinished && _addValuResults != null)
            {
                _animationFinished = false;
                buttonPanel.SetActive(true);
            }
        }

        private IEnumerator AnimationFinished()
        {
            // Animation 재생되는 중 배경 봐야 함.
            yield return new WaitForSecondsRealtime(2f);
            _animationFinished = true;
        }

        /// <summary>
        /// Setting the results also builds the reward icons at once.
        /// </summary>
        public void SetResult(List<AddValuResult> addValuResults)
        {
            _addValuResults = addValuResults;
            this.SetRewardIcons();
        }
        /// <summary>
        /// This overload does nothing here; subclasses are expected to override it.
        /// </summary>
        public virtual void SetResult(int nextZone, List<AddValuResult> addValuResults, ValuObj heroExpValuObj)
        {
            
        }

        /// <summary>
        /// With no results nothing is shown; each reward uses FinalValuObj when present, otherwise
        /// valuObj.
        /// </summary>
        public virtual void SetRewardIcons()
        {
            if (_addValuResults == null)
            {
                return;
            }

            AddValuResult _addValuResult = null;
            List<ValuObj> _valuObjs = new List<ValuObj>(_addValuResults.Count);
            for (int i = 0; i < _addValuResults.Count; i++)
            {
                _addValuResult = _addValuResults[i];

                if (_addValuResult.FinalValuObj != null)
                {
                    _valuObjs.Add(_addValuResult.FinalValuObj);
                }
                else
                {
                    _valuObjs.Add(_addValuResult.valuObj);
                }
            }
            
            if (rewardImage != null)
            {
                // The reward image state comes from how many icons there are, e.g. three results
                // give state 3.
                rewardImage.SetRewardState(_valuObjs.Count);
            }
            if (m_kValuIconGrid != null)
            {
                m_kValuIconGrid.Init(_valuObjs);
            }
        }

        protected virtual void OnHomeButtonClicked()
        {
            FinishVictoryResult(false);
            
            GameInst.EventManager.TriggerEvent<INightmareBattleClearEventHandler>(
                (handler, data) => handler.OnClearBattleExit());
        }

        public virtual void OnNextStageButtonClicked()
        {
            FinishVictoryResult(true);
        }

        /// <summary>
        /// Any coroutine still running, such as the button timer, is stopped before listeners learn
        /// the dungeon finished.
        /// </summary>
        protected virtual void FinishVictoryResult(bool gotoNext)
        {
            // PopupInGame에서 실행중인 코루틴이 남아 있어서 죽임.
            Close();
            
            StopAllCoroutines();

            GameInst.EventManager.TriggerEvent<IDungeonFinishedEventHandler>(
                (handler, data) => handler.OnDungeonFinishedEvent(_battleName));
        }

        /// <summary>
        /// The back button acts like home, which also raises the nightmare clear exit event.
        /// </summary>
        public override void OnAndroidBackButton()
        {
            OnHomeButtonClicked();
        }
        
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            if (m_kValuIconGrid != null)
            {
                m_kValuIconGrid.CleanUp();
                m_kValuIconGrid = null;
            }
        }
    }
}
