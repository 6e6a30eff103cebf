/*
 * Drives one cargo box in the express gacha reveal. SettingValuObj puts a pooled item icon in the
 * slot and gives the grade to the animator. A touch or skip then fires a one-shot open trigger,
 * and OnFinishedExpressBoxOpen reports completion through the stored callback. OpenAnimationState
 * makes only the first touch or skip after setup count, and CleanUp returns the icon and resets
 * that guard.
 */
using FF;
using FF.Types.Valu;
using Meta;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Village.TrainStation
{
	public class ExpressCargoBox : MonoBehaviour
	{
		public Animator BoxAnimator;
		public Transform ItemSlot;
		private Icon ItemIcon;
		public ETrainGachaCardAnimState OpenAnimationState { get; set; }

		private ExpressGachaAnimationFinishEvent ExpressGachaAnimationEvent;

		private System.Action<ExpressCargoBox> _onFinishOpenAnimation;

		public int Grade;

		private void Start()
		{
			ExpressGachaAnimationEvent = GetComponent<ExpressGachaAnimationFinishEvent>();
		}

		public void SettingValuObj(FF.Types.Valu.ValuObj valuObj, int grade, System.Action<ExpressCargoBox> onFinishOpenAnimation)
		{
			// Cleans up first so a reused box returns its previous icon to the pool and accepts a
			// new touch or skip.
			CleanUp();
			
			_onFinishOpenAnimation = onFinishOpenAnimation;
			Grade = grade;
			var icon = IconPool.Instance.Get(valuObj);
			icon.transform.SetParent(ItemSlot);
			icon.transform.localPosition = Vector2.zero;
			icon.transform.localScale = Vector2.one;
			icon.PointerClickEvent.AddListener((value) =>
			{
				UIOpener.OpenInfoTooltipOrPopup(value, valuObj);
			});
			icon.TouchPanel.SetActive(true);
			icon.gameObject.SetActive(true);
			ItemIcon = icon;

			BoxAnimator.SetInteger("grade", grade);
		}

		private void OnDestroy()
		{
			CleanUp();
		}

		private void CleanUp()
		{
			if (ItemIcon != null)
			{
				Utilities.GameObjectPool<string, Icon>.Return(ItemIcon);
				ItemIcon = null;
			}

			
			
			OpenAnimationState = ETrainGachaCardAnimState.NONE;
		}

		public void OnClickExpressCargoBoxButton(bool auto = false)
		{
			// After a touch or skip the state is FINISH, so repeated taps are ignored until
			// CleanUp resets it to NONE.
			if (OpenAnimationState != ETrainGachaCardAnimState.NONE) return;
			OpenAnimationState = ETrainGachaCardAnimState.FINISH;
			SetAnimationState("touch");
			// Only manual taps (auto false) set onceIngnore; the component is null if Start has
			// not run yet.
			if (ExpressGachaAnimationEvent != null && auto == false)
			{
				ExpressGachaAnimationEvent.onceIngnore = true;
			}
		}

		public void OnExpressCargoBoxSkip()
		{
			if (OpenAnimationState != ETrainGachaCardAnimState.NONE) return;

			OpenAnimationState = ETrainGachaCardAnimState.FINISH;
			SetAnimationState("skip");
		}

		public void OnFinishedExpressBoxOpen()
		{
			if (_onFinishOpenAnimation != null)
				_onFinishOpenAnimation(this);
		}

		public void ResetExpressCargoBox()
		{
			SetAnimationState("reset");
		}

		private void SetAnimationState(string aniName)
		{
			// Resets every parameter name first, so an earlier trigger that was never consumed
			// cannot fire after the new one.
			foreach (var ani in BoxAnimator.parameters)
			{
				
				BoxAnimator.ResetTrigger(ani.name);
			}
			BoxAnimator.SetTrigger(aniName);
		}
	}
}
