/*
 * A battle result screen. Awake disables the button and starts a 2-second real-time timer. Update
 * makes the button and the touch text available only once the timer has ended and SetResult has
 * supplied the rewards. Init plays the victory or defeat effect. A click closes the screen and,
 * after a victory, opens the reward popup. For "MainBattle", closing that popup raises the
 * main-field battle-clear event. The Android back button acts as a click only while the button is
 * interactive.
 */
using System.Collections;
using System.Collections.Generic;
using FF.Events;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Room
{
    public class EntryBattleResult : T2MenuUI
    {
        public Button button;
        public GameObject victoryEff;
        public GameObject defeatEff;

        public GameObject touchText;

        public GameObject defeatImgOrg;
        public GameObject defeatImgChina;

        protected string _battleName;
        protected bool _victory;

        protected List<FF.Res.AddValuResult> _addValuResults;
        /// <summary>
        /// Set by the coroutine. Update clears it again once it has enabled the button, so that
        /// step runs only once.
        /// </summary>
        protected bool _animationFinished;
        
        protected void Awake()
        {
            button.interactable = false;
            StartCoroutine(AnimationFinished());
        }

        protected virtual void Update()
        {
            if (_animationFinished)
            {
                // 패러미터를 한번도 전달받지 못했으면.
                if (_addValuResults == null)
                    return;
                
                // Cleared so that later frames skip this block.
                _animationFinished = false;
                button.interactable = true;
                touchText.SetActive(true);
            }
        }

        private IEnumerator AnimationFinished()
        {
            // Uses real time, so the delay still passes when Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(2f);
            _animationFinished = true;
        }
        
        public virtual void Init(string battleName, bool victory)
        {
            _battleName = battleName;
            _victory = victory;

            if (_victory)
            {
                defeatEff.SetActive(false);
                victoryEff.SetActive(true);
                // Trigger names must match parameters on the effect's animator.
                victoryEff.GetComponent<Animator>().SetTrigger("victory_no_return");
            }
            else
            {
                victoryEff.SetActive(false);
                defeatEff.SetActive(true);
                defeatEff.GetComponent<Animator>().SetTrigger("defeat");

                // 중국은 이전 Defeat 이펙트 이미지 사용을 유지하기로.
                if (defeatImgOrg && defeatImgChina)
                {
                    // 공통된 모요 플래그 끌어옴
                    var flag = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;
                    
                    flag = true;
                    defeatImgOrg.SetActive(!flag);
                    defeatImgChina.SetActive(flag);
                }
                
                // The sound plays only on defeat.
                Controllers.AudioController.PlaySFX("UI_LOSE");
            }
        }

        /// <summary>
        /// May arrive before or after the timer. Update waits for both, and if this is never called
        /// the button stays disabled.
        /// </summary>
        public void SetResult(List<FF.Res.AddValuResult> addValuResults)
        {
            _addValuResults = addValuResults;
        }

        public virtual void OnButtonClicked()
        {
            // The screen closes first. After a defeat nothing else opens.
            Close();

            if (_victory)
            {
                FF.UIOpener.OpenCommonValuPopupUI(_addValuResults, go =>
                {
                    // Battles other than "MainBattle" get the popup without the clear event.
                    if (_battleName != "MainBattle")
                        return;

                    go.GetComponent<CommonValuPopup>().CloseEvent += (sender, args) =>
                    {
                        // Raised when the reward popup closes, not when this screen closes. The
                        // handler receives false.
                        FF.GameInst.EventManager.TriggerEvent<IMainFieldBattleClearEventHandler>(
                            (handler, data) =>
                            {
                                handler.OnClearMainFieldBattle(false);
                            });
                    };
                });
            }
        }
        
        public override void OnAndroidBackButton() 
        {
            // Matches the button: before it is enabled, the back button is ignored.
            if (button.interactable)
                OnButtonClicked();
        }
    }
}
