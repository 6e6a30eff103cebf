/*
 * Walks the player through revealing the unit in the center gacha slot. A coroutine turns off the
 * screen's automatic reward popup and waits until the slot is visible, plus half a second. It then
 * moves the slot's button onto TargetBoard and points at it. Once the slot's open animation
 * reports Finished, the button goes back to its old parent and sibling position and the section
 * advances. If the screen, the slot or the button is missing, the coroutine ends without
 * advancing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI;
using UI.ButtonComponents;
using UI.Village.TrainStation;
using UnityEngine;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut004
{
    public class UnveilUnitSection : TutorialSection
    {
        /// <summary>
        /// Temporary parent for the slot button while the pointer highlights it.
        /// </summary>
        public GameObject TargetBoard;
        public GameObject Pointer;
        public Animator PointerAnimator;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        IEnumerator ProceedAsync()
        {
            Pointer.SetActive(false);
            var trainStationGachaAnimationScreen = this.GetComponent<TrainStationGachaAnimationScreen>("BattleSceneUI/MenuWinBase/TrainStationGacha");
            if(trainStationGachaAnimationScreen == null)
            {
                yield break;
            }
            // Stops the screen from opening the reward popup automatically.
            trainStationGachaAnimationScreen.IsAutoOpenGachaRewardPopup = false;
            var trainGachaSlotPath = "BattleSceneUI/MenuWinBase/TrainStationGacha/gacha_scene/unitslot_center";
            var trainGachaSlot = FindGameObject(trainGachaSlotPath);
            if(trainGachaSlot == null)
            {
                yield break;
            }
            while(!trainGachaSlot.activeInHierarchy)
            {
                yield return null;
            }
            // Uses unscaled time, so the half-second delay still passes when the game's time scale
            // is zero.
            yield return new WaitForSecondsRealtime(0.5f);
            var baseButton = this.GetComponent<BaseButton>($"{trainGachaSlotPath}/unit/BaseButton");
            if(baseButton == null)
            {
                yield break;
            }
            var baseButtonParent = baseButton.transform.parent;
            // The parent and sibling index are saved so the button can go back to the same place
            // once the animation ends.
            var baseButtonOriginalParentIndex = baseButton.transform.GetSiblingIndex();
            baseButton.transform.SetParent(TargetBoard.transform);
            Pointer.SetActive(true);
            Pointer.transform.position = baseButton.transform.position;
            PointerAnimator.SetTrigger("Touch");
            var touchPanel = baseButton.TouchPanel.GetComponent<TouchPanel>();
            void OnTouchPanelClicked(UnityEngine.EventSystems.PointerEventData ev)
            {
                // The listener removes itself, so the pointer is hidden only on the first release.
                touchPanel.PointerUpEvent.RemoveListener(OnTouchPanelClicked);
                Pointer.SetActive(false);
            }
            touchPanel.PointerUpEvent.AddListener(OnTouchPanelClicked);
            var trainGachaSlotComp = trainGachaSlot.GetComponent<TrainStationGachaSlot>();
            while(trainGachaSlotComp.OpenAnimationState != ETrainGachaCardAnimState.Finished)
            {
                yield return null;
            }
            baseButton.transform.SetParent(baseButtonParent);
            baseButton.transform.SetSiblingIndex(baseButtonOriginalParentIndex);
            Pointer.SetActive(false);
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
