/*
 * Drives the stage-clear screen: gold and crystal texts, reward cards placed in fixed slots, and
 * the victory animation. PlayVictoryAnimation sets IsPlayingAnimation, which stays true until
 * OnAnimationFinishedEvent is called. OnStageClearRewardOrbCreationEvent raises
 * CreateRewardOrbEvent and then plays a sound. Awake uses a local publish setting to choose which
 * of the two title objects is shown.
 */
using System;
using System.Collections.Generic;
using Controllers;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Party
{
    public class StageClearAnimator : MonoBehaviour
    {
        public bool IsPlayingAnimation;

        public GameObject GoldTextPanel;
        public Text GoldText;
        public GameObject CrystalTextPanel;
        public Text CrystalText;

        public List<GameObject> ValuCardSlots;
        /// <summary>
        /// Holds the cards created by SetValuObjs so the next call can destroy them. It is null
        /// until the first call.
        /// </summary>
        protected List<GameObject> ValuCards;

        public Animator Animator;

        public GameObject TitleOrg;
        public GameObject TitleChina;
        
        public Transform RewardOrbCreationPosition;
        public event EventHandler CreateRewardOrbEvent;

        public void Awake()
        {
            // Handlers added before Awake are dropped here. The empty handler keeps the event
            // non-null, so raising it needs no null check.
            CreateRewardOrbEvent = null;
            CreateRewardOrbEvent += (sender, args) => {};

            var isTordeNix = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;
            // Both title objects must be assigned; if either one is missing, neither is changed.
            if (TitleOrg && TitleChina)
            {
                TitleOrg.SetActive(!isTordeNix);
                TitleChina.SetActive(isTordeNix);
            }
        }

        public void SetActiveGoldTextPanel(bool value)
        {
            GoldTextPanel.SetActive(value);
        }

        public void SetActiveCrystalTextPanel(bool value)
        {
            CrystalTextPanel.SetActive(value);
        }

        public void SetActiveValuCardSlots(bool value)
        {
            ValuCardSlots.ForEach(slot => slot.SetActive(value));
        }

        public void SetGoldText(long value)
        {
            GoldText.text = $"{value}";
        }

        public void SetCrystalText(long value)
        {
            CrystalText.text = $"{value}";
        }

        // card manage
        public void SetValuObjs(List<ValuObj> valuObjs)
        {
            if (ValuCards == null)
                ValuCards = new List<GameObject>();

            ValuCards.ForEach(card => UnityEngine.Object.Destroy(card));
            ValuCards.Clear();

            // Each slot whose index is below valuObjs.Count is shown and gets a card scaled to
            // 0.6. With 3 objects and 5 slots, slots 0 to 2 get cards and slots 3 and 4 are
            // hidden. Objects beyond the slot count get no card.
            for (int i = 0; i < ValuCardSlots.Count; i++)
            {
                ValuCardSlots[i].SetActive(i < valuObjs.Count);

                if (i < valuObjs.Count)
                {
                    var card = ValuCardGrid.CreateValuCard(valuObjs[i], ValuCardSlots[i].transform);
                    card.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    ValuCards.Add(card);
                }
            }
        }

        public void PlayVictoryAnimation(bool isRewardExist)
        {
            Animator.SetTrigger("victory");
            Animator.SetBool("reward", isRewardExist);
            
            IsPlayingAnimation = true;
        }

        public void OnAnimationFinishedEvent()
        {
            IsPlayingAnimation = false;
        }

        public void OnStageClearRewardOrbCreationEvent()
        {
            CreateRewardOrbEvent(this, EventArgs.Empty);
            PlayRewardOrbEventSfx();
        }

        private void PlayRewardOrbEventSfx()
        {
            AudioController.PlaySFX("CMN_AETHER_GET", false);
        }
    }
}
