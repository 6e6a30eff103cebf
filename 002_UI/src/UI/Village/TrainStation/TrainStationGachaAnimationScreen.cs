/*
 * Plays the train-station recruit reveal and collects what the draw awarded. Initialize starts
 * InitAsync, which sets animator parameters, fills the center card (single draw) or the HXP slots
 * of the card list, and merges the remaining item and currency results into two dictionaries that
 * keep growing across retries. Card slots report back through OnFinishCardOpenAnimation; once
 * every card is open, the cost and more-recruit button refresh and the "AllCardOpen" bool plus the
 * card touch panels switch on. A retry runs through the bridge, stores the new results and
 * triggers "redraw", and the animation later calls OnReadyResetAnimation to refill the cards. Back
 * is ignored until "AllCardOpen" is set; it then hands the merged rewards to the finish callback,
 * and Start hooks CloseEvent to open the reward popup.
 */
using Controllers;
using DG.Tweening;
using FF;
using FF.Types;
using FF.Types.Valu;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
namespace UI.Village.TrainStation
{
	public class TrainStationGachaAnimationScreen : T1MenuUI
	{
		public bool IsAutoOpenGachaRewardPopup = true;
		/// <summary>
		/// Item rewards keyed by item id. The first result seen for an id is stored, and later
		/// results add their count to its FinalValuObj, so that object is changed in place.
		/// </summary>
		private Dictionary<string, FF.Res.AddValuResult> m_dicGetGachaItemRewards = new Dictionary<string, FF.Res.AddValuResult>();
		/// <summary>
		/// Currency rewards keyed by currency type, merged the same way as the item rewards.
		/// </summary>
		private Dictionary<CrnType, FF.Res.AddValuResult> m_dicGetGachaCurrencyRewards = new Dictionary<CrnType, FF.Res.AddValuResult>();
		[SerializeField]
		private Animator m_kGachaAnimator;
		[SerializeField]
		private List<TrainStationGachaSlot> m_listGachaCards;
		[SerializeField]
		private TrainStationGachaSlot m_kCenterGachaCard;
		[SerializeField]
		private TrainStationGachaMoreRecruitButton m_kMoreRecruitButton;
		private GameEnums.ETrainType m_eTrainType;
		private Action<List<FF.Res.AddValuResult>> m_funcOnFinishGacha;
		private ETrainStationGachaButtonType m_eGachaType;
		/// <summary>
		/// Queue of slots still to open one after another, consumed from its end; null whenever no
		/// batch opening is running.
		/// </summary>
		private List<TrainStationGachaSlot> m_ListOrderAnimationGachaCard;
		private TrainStationGachaBridge m_kGachaBridge;
		/// <summary>
		/// Results of the latest retry, read by OnReadyResetAnimation when the cards are refilled.
		/// </summary>
		private List<FF.Res.AddValuResult> m_listCurGetUnits;
		/// <summary>
		/// Set by Initialize; before that, OnEnable does nothing because the gacha type and
		/// animator state are not set up yet.
		/// </summary>
		private bool _isInitialIzed;
		protected override void Start()
		{
			base.Start();
			CloseEvent += delegate
			{
				OpenGachaRewardPopup(delegate
				{
				});
			};
		}
		/// <summary>
		/// On re-enable after Initialize, jumps the animator straight to the result state with all
		/// cards open instead of replaying the reveal.
		/// </summary>
		private void OnEnable()
		{
			if (!_isInitialIzed)
			{
				return;
			}
			m_kGachaAnimator.SetBool("AllCardOpen", value: true);
			m_kGachaAnimator.SetBool("1card", m_eGachaType == ETrainStationGachaButtonType.GACHA_ONE_TIME);
			m_kGachaAnimator.SetTrigger("result");
		}
		public override void OnBackgroundClickedEvent(object sender, EventArgs args)
		{
		}
		/// <summary>
		/// Touch panels stay off so cards can't be tapped until every card has been opened.
		/// </summary>
		public void Initialize(TrainStationGachaBridge kGachaBridge, GameEnums.ETrainType eTrainType, ETrainStationGachaButtonType eGachaType, List<FF.Res.AddValuResult> listValuResults, Action<List<FF.Res.AddValuResult>> funcOnFinishGacha)
		{
			_isInitialIzed = true;
			m_eTrainType = eTrainType;
			SetActiveUnitCardTouchPanels(value: false);
			StartCoroutine(InitAsync(kGachaBridge, eGachaType, listValuResults, funcOnFinishGacha));
		}
		/// <summary>
		/// In a ten-draw, result i goes to m_listGachaCards[i], so the slot list needs at least as
		/// many entries as results. Only HXP results initialize a slot, waiting one frame after
		/// each; slots for other results are left as they are.
		/// </summary>
		private IEnumerator InitAsync(TrainStationGachaBridge kGachaBridge, ETrainStationGachaButtonType eGachaType, List<FF.Res.AddValuResult> listValuResults, Action<List<FF.Res.AddValuResult>> funcOnFinishGacha)
		{
			m_kGachaBridge = kGachaBridge;
			m_funcOnFinishGacha = funcOnFinishGacha;
			m_eGachaType = eGachaType;
			FF.Res.AddValuResult kValuResult = null;
			PlayUnitSilhouetteSFX();
			SetStartAnimation();
			if (m_eGachaType == ETrainStationGachaButtonType.GACHA_ONE_TIME)
			{
				kValuResult = listValuResults[0];
				m_kCenterGachaCard.Initialize(kValuResult, OnFinishCardOpenAnimation);
			}
			else
			{
				int nextIndex;
				for (int nIndex = 0; nIndex < listValuResults.Count; nIndex = nextIndex)
				{
					kValuResult = listValuResults[nIndex];
					if (kValuResult.valuObj.Category == Category.HXP)
					{
						m_listGachaCards[nIndex].Initialize(kValuResult, OnFinishCardOpenAnimation);
						yield return null;
					}
					nextIndex = nIndex + 1;
				}
			}
			// Tallied after the slots are filled; mailbox badge updates then stay disabled until
			// OnClickBackButton turns them back on.
			AddGetGachaRewards(listValuResults);
			FF.GameInst.EventManager.TriggerEvent(delegate(IValuBoardEventHandler handler, BaseEventData data)
			{
				handler.SetMailboxBadgeUpdateDisabled(true);
			});
		}
		/// <summary>
		/// Adds to the dictionaries without clearing them, so retries accumulate. HXP and any
		/// category other than ITM or CRN are skipped. Example: item results of 3 and 2 for one id
		/// leave the first result's count at 5, and the second result is not stored. The merged
		/// long is cast to int when written back.
		/// </summary>
		private void AddGetGachaRewards(List<FF.Res.AddValuResult> listValuResults)
		{
			FF.Res.AddValuResult kValuResult = null;
			ValuObj kValuObj = null;
			long nCount = 0L;
			string itemCode = null;
			CrnType crnType = (CrnType)999;
			for (int nIndex = 0; nIndex < listValuResults.Count; nIndex++)
			{
				kValuResult = listValuResults[nIndex];
				kValuObj = kValuResult.FinalValuObj;
				if (kValuResult.FinalValuObj.Category == Category.HXP)
				{
					continue;
				}
				if (kValuResult.FinalValuObj.Category == Category.ITM)
				{
					if (m_dicGetGachaItemRewards.ContainsKey(kValuObj.ITM.itemID))
					{
						itemCode = kValuObj.ITM.itemID;
						nCount = m_dicGetGachaItemRewards[itemCode].FinalValuObj.GetCount();
						nCount += kValuObj.GetCount();
						m_dicGetGachaItemRewards[itemCode].FinalValuObj.SetCount((int)nCount);
					}
					else
					{
						m_dicGetGachaItemRewards.Add(kValuObj.ITM.itemID, kValuResult);
					}
				}
				else if (kValuResult.FinalValuObj.Category == Category.CRN)
				{
					if (m_dicGetGachaCurrencyRewards.ContainsKey(kValuObj.CRN.Type))
					{
						crnType = kValuObj.CRN.Type;
						nCount = m_dicGetGachaCurrencyRewards[crnType].FinalValuObj.GetCount();
						nCount += kValuObj.GetCount();
						m_dicGetGachaCurrencyRewards[crnType].FinalValuObj.SetCount((int)nCount);
					}
					else
					{
						m_dicGetGachaCurrencyRewards.Add(kValuObj.CRN.Type, kValuResult);
					}
				}
			}
		}
		private void SetStartAnimation()
		{
			bool isOneCard = false;
			if (m_eGachaType == ETrainStationGachaButtonType.GACHA_ONE_TIME)
			{
				isOneCard = true;
			}
			// The reset trigger comes first, then the one-card flag and a trainType of 0 to 3. Any
			// other train type keeps the previous trainType value.
			m_kGachaAnimator.SetTrigger("TEMP_RESET");
			m_kGachaAnimator.SetBool("1card", isOneCard);
			switch (m_eTrainType)
			{
			case GameEnums.ETrainType.PRODUCE:
				m_kGachaAnimator.SetInteger("trainType", 0);
				break;
			case GameEnums.ETrainType.GOOD:
				m_kGachaAnimator.SetInteger("trainType", 1);
				break;
			case GameEnums.ETrainType.BELIEVER:
				m_kGachaAnimator.SetInteger("trainType", 2);
				break;
			case GameEnums.ETrainType.CUTE:
				m_kGachaAnimator.SetInteger("trainType", 3);
				break;
			}
		}
		public void OnClickIntroSkipButton()
		{
			TriggerGachaAnimatorParametor("skip");
		}
		/// <summary>
		/// Acts only while a batch opening is queued. It picks one card whose sound still plays:
		/// the highest grade at or above UR_PLUS. Because the scan runs from the end with &gt;=, a
		/// tie goes to the lowest queue index. With no such card, keepSoundIndex stays -1 and every
		/// card is muted.
		/// </summary>
		public void OnClickGachaCardSkipButton()
		{
			if (m_ListOrderAnimationGachaCard == null)
			{
				return;
			}
			if (m_ListOrderAnimationGachaCard.Count == 0)
			{
				return;
			}
			TrainStationGachaSlot trainStationGachaSlot = null;
			GameEnums.GradeName gradeName = GameEnums.GradeName.UR_PLUS;
			int keepSoundIndex = -1;
			for (int remaining = m_ListOrderAnimationGachaCard.Count; remaining > 0; remaining--)
			{
				int index = remaining - 1;
				GameEnums.GradeName unitGradeName = m_ListOrderAnimationGachaCard[index].GetUnitcard().GetUnitGradeName();
				if (unitGradeName >= gradeName)
				{
					gradeName = unitGradeName;
					keepSoundIndex = index;
				}
			}
			while (m_ListOrderAnimationGachaCard.Count > 0)
			{
				int lastIndex = m_ListOrderAnimationGachaCard.Count - 1;
				trainStationGachaSlot = m_ListOrderAnimationGachaCard[lastIndex];
				if (lastIndex != keepSoundIndex)
				{
					trainStationGachaSlot.IsMuteSfx(true);
				}
				trainStationGachaSlot.PlaySkipAnim();
				m_ListOrderAnimationGachaCard.RemoveAt(lastIndex);
			}
			m_ListOrderAnimationGachaCard.Clear();
			// The queue is nulled here, so finish callbacks arriving later take the branch that
			// checks whether all ten slots are finished.
			m_ListOrderAnimationGachaCard = null;
			// Reset before set, so a stale "skip" can't cause a second transition.
			m_kGachaAnimator.ResetTrigger("skip");
			m_kGachaAnimator.SetTrigger("skip");
		}
		/// <summary>
		/// Reverses the unopened slots so Last() is the earliest one in list order.
		/// OnFinishCardOpenAnimation then chains through the rest. Example: unopened slots 2, 5 and
		/// 7 give queue [7, 5, 2], so 2 opens first, then 5, then 7.
		/// </summary>
		public void OnClickAllCardDirectOpenButton()
		{
			if (m_eGachaType == ETrainStationGachaButtonType.GACHA_ONE_TIME)
			{
				m_kCenterGachaCard.PlayDirectAnim();
				return;
			}
			List<TrainStationGachaSlot> unopenedSlots = (from kGachaCardSlot in m_listGachaCards
				where kGachaCardSlot.OpenAnimationState == ETrainGachaCardAnimState.NONE
				select kGachaCardSlot).ToList();
			if (unopenedSlots.Count == 0)
			{
				return;
			}
			m_ListOrderAnimationGachaCard = new List<TrainStationGachaSlot>();
			for (int i = unopenedSlots.Count - 1; i >= 0; i--)
			{
				m_ListOrderAnimationGachaCard.Add(unopenedSlots[i]);
			}
			m_ListOrderAnimationGachaCard.Last().PlayDirectAnim();
			TriggerGachaAnimatorParametor("openAllCard");
		}
		/// <summary>
		/// Clears every pending trigger first, so a queued trigger such as "redraw" can't fire
		/// alongside or after the requested one.
		/// </summary>
		private void TriggerGachaAnimatorParametor(string name)
		{
			AnimatorControllerParameter[] parameters = m_kGachaAnimator.parameters;
			foreach (AnimatorControllerParameter param in parameters)
			{
				m_kGachaAnimator.ResetTrigger(param.name);
			}
			m_kGachaAnimator.SetTrigger(name);
		}
		/// <summary>
		/// A single draw finishes at once. In a batch, the finished slot is removed by reference
		/// and the new last entry opens next. When the queue empties, a full finish runs only if
		/// all ten slots reached FINISH; otherwise only the open bool and touch panels are set.
		/// Without a queue (cards opened by hand), the screen finishes when the tenth slot
		/// finishes.
		/// </summary>
		private void OnFinishCardOpenAnimation(TrainStationGachaSlot slot)
		{
			if (m_eGachaType == ETrainStationGachaButtonType.GACHA_ONE_TIME)
			{
				SetAllCardOpen();
				return;
			}
			if (m_ListOrderAnimationGachaCard != null)
			{
				m_ListOrderAnimationGachaCard.Remove(slot);
				if (m_ListOrderAnimationGachaCard.Count > 0)
				{
					int index = m_ListOrderAnimationGachaCard.Count - 1;
					m_ListOrderAnimationGachaCard[index].PlayDirectAnim();
				}
				else
				{
					m_ListOrderAnimationGachaCard.Clear();
					m_ListOrderAnimationGachaCard = null;
					if (m_listGachaCards.Where((TrainStationGachaSlot kSlot) => kSlot.OpenAnimationState == ETrainGachaCardAnimState.FINISH).Count() == 10)
					{
						SetAllCardOpen();
					}
					else
					{
						SetAllCardOpen(value: true);
					}
				}
			}
			else if (m_listGachaCards.Where((TrainStationGachaSlot kSlot) => kSlot.OpenAnimationState == ETrainGachaCardAnimState.FINISH).Count() == 10)
			{
				SetAllCardOpen();
			}
		}
		private void SetAllCardOpen()
		{
			// Asks the bridge for the updated cost so the more-recruit button shows the price of
			// the next draw.
			ValuObj curGachaCostData = m_kGachaBridge.UpdateGachaCostInfo();
			if (CheckHasOverSlotLimit())
			{
				UIOpener.OpenToastMessage("TOASTMSG_UNIT_SLOT_FULL");
			}
			m_kMoreRecruitButton.UpdateButton(curGachaCostData);
			SetAllCardOpen(value: true);
		}
		/// <summary>
		/// True when the owned unit count has reached or passed the current "SLOT_UNIT" limit.
		/// </summary>
		private bool CheckHasOverSlotLimit()
		{
			int count = Contexts.WorldUnitHelperService.GetPlayerUnits().count;
			return Contexts.World.GetHeroSlotLimitCurr("SLOT_UNIT") <= count;
		}
		/// <summary>
		/// Null checks matter because OnDestroy clears these references.
		/// </summary>
		private void SetActiveUnitCardTouchPanels(bool value)
		{
			if (m_kCenterGachaCard != null)
			{
				m_kCenterGachaCard.UnitCardTouchPanel.SetActive(value);
			}
			if (m_listGachaCards != null)
			{
				m_listGachaCards.ForEach(delegate(TrainStationGachaSlot item)
				{
					item.UnitCardTouchPanel.SetActive(value);
				});
			}
		}
		/// <summary>
		/// One flag drives both the animator bool and the touch panels, so cards are tappable
		/// exactly while the all-open state is set.
		/// </summary>
		private void SetAllCardOpen(bool value)
		{
			m_kGachaAnimator.SetBool("AllCardOpen", value);
			SetActiveUnitCardTouchPanels(value);
		}
		/// <summary>
		/// Currency rewards come before items. With no rewards, no popup opens: touch panels are
		/// re-enabled and the callback gets null.
		/// </summary>
		public void OpenGachaRewardPopup(Action<GameObject> callback)
		{
			List<FF.Res.AddValuResult> c = m_dicGetGachaCurrencyRewards.Values.ToList();
			List<FF.Res.AddValuResult> a = m_dicGetGachaItemRewards.Values.ToList();
			List<FF.Res.AddValuResult> rewards = c.Concat(a).ToList();
			if (rewards.Count() == 0)
			{
				SetActiveUnitCardTouchPanels(value: true);
				callback(null);
			}
			else
			{
				UIOpener.OpenCommonValuPopupUI(rewards, callback);
			}
		}
		/// <summary>
		/// SUCCESS opens the recruit popup with ExecuteRetryGacha as its result callback.
		/// EXPIRE_TIME goes down the back path, which still needs "AllCardOpen". Other states do
		/// nothing.
		/// </summary>
		public void OnClickRetryGachaButton()
		{
			ETrainGachaOpenState eTrainGachaOpenState = m_kGachaBridge.CheckPossibleStartGacha();
			if (eTrainGachaOpenState == ETrainGachaOpenState.SUCCESS)
			{
				m_kGachaBridge.TryOpenRecruitPopup(m_eGachaType, false, ExecuteRetryGacha);
			}
			else if (eTrainGachaOpenState == ETrainGachaOpenState.EXPIRE_TIME)
			{
				OnClickBackButton();
			}
		}
		/// <summary>
		/// Only stores the results and starts "redraw"; the cards are refilled later, when the
		/// animation reaches OnReadyResetAnimation.
		/// </summary>
		private void ExecuteRetryGacha(List<FF.Res.AddValuResult> listValuResults)
		{
			m_listCurGetUnits = listValuResults;
			AddGetGachaRewards(listValuResults);
			m_kGachaAnimator.SetTrigger("redraw");
		}
		/// <summary>
		/// Called from the animation; the one-card and ten-card reveals use different sounds.
		/// </summary>
		public void OnCardMoveDownAnimationEvent()
		{
			if (m_eGachaType == ETrainStationGachaButtonType.GACHA_ONE_TIME)
			{
				AudioController.PlaySFX("UI_RECRUIT_SCENE_009", false);
			}
			else
			{
				AudioController.PlaySFX("UI_RECRUIT_SCENE_010", false);
			}
		}
		/// <summary>
		/// Needs ExecuteRetryGacha to have stored m_listCurGetUnits first. Slot i gets result i
		/// with no category filter, unlike InitAsync, so the result list must be at least as long
		/// as the slot list.
		/// </summary>
		public void OnReadyResetAnimation()
		{
			SetAllCardOpen(value: false);
			m_kGachaAnimator.SetTrigger("Reset");
			PlayUnitSilhouetteSFX();
			if (m_eGachaType == ETrainStationGachaButtonType.GACHA_ONE_TIME)
			{
				m_kCenterGachaCard.PlayResetAnim();
				m_kCenterGachaCard.Reset(m_listCurGetUnits[0]);
				return;
			}
			for (int i = 0; i < m_listGachaCards.Count; i++)
			{
				m_listGachaCards[i].PlayResetAnim();
				m_listGachaCards[i].Reset(m_listCurGetUnits[i]);
			}
		}
		public void OnClickBackButton()
		{
			// "AllCardOpen" acts as the gate, so back does nothing while cards are still being
			// revealed.
			if (m_kGachaAnimator.GetBool("AllCardOpen"))
			{
				FF.GameInst.EventManager.TriggerEvent(delegate(IValuBoardEventHandler handler, BaseEventData data)
				{
					handler.SetMailboxBadgeUpdateDisabled(false);
				});
				List<FF.Res.AddValuResult> c = m_dicGetGachaCurrencyRewards.Values.ToList();
				List<FF.Res.AddValuResult> a = m_dicGetGachaItemRewards.Values.ToList();
				List<FF.Res.AddValuResult> rewards = c.Concat(a).ToList();
				// Passes the rewards merged across every draw on this screen, currency first,
				// before the screen closes.
				m_funcOnFinishGacha(rewards);
				Close();
			}
		}
		public override void OnAndroidBackButton()
		{
			OnClickBackButton();
		}
		/// <summary>
		/// Clears and nulls the lists and references, so later touch-panel calls see null and skip
		/// their work.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			if (m_listGachaCards != null)
			{
				m_listGachaCards.Clear();
				m_listGachaCards = null;
			}
			if (m_dicGetGachaItemRewards != null)
			{
				m_dicGetGachaItemRewards.Clear();
				m_dicGetGachaItemRewards = null;
			}
			if (m_dicGetGachaCurrencyRewards != null)
			{
				m_dicGetGachaCurrencyRewards.Clear();
				m_dicGetGachaCurrencyRewards = null;
			}
			if (m_ListOrderAnimationGachaCard != null)
			{
				m_ListOrderAnimationGachaCard.Clear();
				m_ListOrderAnimationGachaCard = null;
			}
			if (m_listCurGetUnits != null)
			{
				m_listCurGetUnits.Clear();
				m_listCurGetUnits = null;
			}
			m_kGachaAnimator = null;
			m_kCenterGachaCard = null;
			m_funcOnFinishGacha = null;
			m_kGachaBridge = null;
			m_kMoreRecruitButton = null;
			m_eGachaType = ETrainStationGachaButtonType.NONE;
		}
		/// <summary>
		/// Shared by the first reveal and every retry reset.
		/// </summary>
		public void PlayUnitSilhouetteSFX()
		{
			AudioController.PlaySFX("UI_RECRUIT_SCENE_001", false);
		}
	}
}
