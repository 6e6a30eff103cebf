/*
 * Tutorial section that waits for the battle manager's tutorial-unit event. It then pauses time
 * and points UnitCardSelector at the party unit card whose entity matches that unit. Proceed
 * registers the section as the event listener and shows the first subsection; the event switches
 * to the second. Each frame, Update projects the unit's battle object into screen space and moves
 * Hole and Highlight onto it. Proceeding to the next section deactivates the selector, restores
 * the time rate read in Init and unregisters the listener.
 */
using CALTAVIA.Tutorial.TutorialSectionComponent;
using System.Linq;
using UI.Party;
using FF.Tutorial;
using FF.Tutorial.TutorialSections;
using FF;

namespace CALTAVIA.Tutorial.TutorialSections.Tut001A
{
	/// <summary>
	/// 유닛 튜토리얼 섹션
	/// </summary>
	public class AboutUnitSection : TutorialSection, IBtlMgrEventAnyTuto1UnitListener
	{
		public UnityEngine.GameObject Hole;
		public UnityEngine.RectTransform HolePanelRectTransform;
		public UnityEngine.GameObject FirstSubsection;
		public UnityEngine.GameObject SecondSubsection;
		public UnityEngine.RectTransform RectTransform;
		public TutorialSectionComponent.ManualTargetSelector UnitCardSelector;
		public UnityEngine.GameObject Highlight;

		/// <summary>
		/// Last screen-space position of the tracked unit from the battle camera. It stays at zero
		/// until the first tracked update.
		/// </summary>
		UnityEngine.Vector3 _unitPosition;

		public override void Init(ITutorialToolkit toolkit)
		{
			base.Init(toolkit);
			RectTransform = GetComponent<UnityEngine.RectTransform>();
			var btlCtx = _toolkit.GetBattleManagerContext("MainBattle");
			// The rate is read at Init, not when the event pauses time. Proceeding therefore
			// restores the rate that was in effect at Init.
			var gameSpeed = Contexts.Meta.TimeService.GetTimeRate();
			void onProceedNextTutorialSection(object sender, System.EventArgs args)
			{
				// An error from Deactivate becomes an abort. The finally block still restores time
				// and unregisters the listener even when Deactivate throws.
				try
				{
					UnitCardSelector.Deactivate();
				}
				catch (System.Exception e)
				{
					TriggerAbortedEvent(e.Message);
				}
				finally
				{
					Contexts.Meta.TimeService.SetTimeRate(gameSpeed);
					btlCtx.btlMgrListenerUIEntity.RemoveBtlMgrEventAnyTuto1UnitListener(this);
				}
			}
			ProceedNextTutorialSectionEvent += onProceedNextTutorialSection;
		}

		protected override TutorialSection GetNextTutorialSection()
		{
			return NextTutorialSections.FirstOrDefault();
		}

		public override void Proceed()
		{
			_toolkit.GetBattleManagerContext("MainBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyTuto1UnitListener(this);
			FirstSubsection.SetActive(true);
			SecondSubsection.SetActive(false);
		}

		/// <summary>
		/// Runs when the battle manager raises the tutorial-unit event. It sets isBtlMgrDestroyed
		/// on the event's entity and stores unitEid, so Update starts tracking that unit.
		/// </summary>
		public void OnBtlMgrEventAnyTuto1Unit(BattleManagerEntity entity, int unitEid, int tutoIdx)
		{
			entity.isBtlMgrDestroyed = true;
			_targetUnitEid = unitEid;

			var btlCtx = Contexts.Battle("MainBattle");
			var btlUnitE = btlCtx.GetEntityWithId(unitEid);

			FirstSubsection.SetActive(false);
			SecondSubsection.SetActive(true);
			// _unitPosition has not been computed for this unit yet, because Update returned early
			// while _targetUnitEid was -1. The next frame's update sets the real positions.
			SetHolePosition(_unitPosition);
			SetHighlightPosition(_unitPosition);

			Contexts.Meta.TimeService.SetTimeRate(0f);
			// Picks the party card whose unit entity id equals the battle unit's world eid,
			// skipping null slots and empty cards. With no match, targetSlot is null, and reading
			// .gameObject throws inside the try below, which turns into an abort.
			var targetSlot = _toolkit.GetBattleSceneUI().transform.Find("BattleSceneUI/MenuWinBase/FieldBattle/Party").gameObject.GetComponent<Party>().UnitCardSlots
				.Where(item =>
				{
					if (item == null)
					{
						return false;
					}
					var unitCard = item.GetUnitCard();
					if (unitCard == null)
					{
						return false;
					}
					if (unitCard.GetUnitEntity().id.Value != btlUnitE.battleUnitWorldEid.Value)
					{
						return false;
					}
					return true;
				}).Select(item => item.GetUnitCard()).FirstOrDefault();
			try
			{
				UnitCardSelector.SetTarget(targetSlot.gameObject);
				UnitCardSelector.Activate();
			}
			catch (System.Exception e)
			{
				TriggerAbortedEvent(e.Message);
			}
		}

		public void OnClickFinishButton()
		{
			TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
		}

		void Update()
		{
			UpdateTargetUnitPosition();
		}

		void UpdateTargetUnitPosition()
		{
			// -1 means no unit has been chosen yet. The event supplies a real eid.
			if (_targetUnitEid < 0)
			{
				return;
			}

			var pos = Contexts.Battle("MainBattle").ObjLookup.GetGameObject(_targetUnitEid);
			if (pos == null)
			{
				return;
			}

			var camPos = GameInst.BattleRoot.battleFieldCamera.WorldToScreenPoint(pos.transform.position);
			// Skips the rect conversion and the moves when the unit has not moved on screen.
			if (camPos == _unitPosition)
			{
				return;
			}
			_unitPosition = camPos;
			OnTargetUnitPositionUpdated();
		}

		void OnTargetUnitPositionUpdated()
		{
			// Converts the screen point to a world point on this section's rect. A null camera is
			// the form used for a screen-space overlay canvas.
			UnityEngine.RectTransformUtility.ScreenPointToWorldPointInRectangle(RectTransform, _unitPosition, null, out UnityEngine.Vector3 pos);

			SetHolePosition(pos);
			SetHighlightPosition(pos);
		}

		/// <summary>
		/// Moves Hole. It then resets the hole panel to centre anchors with a bottom-left pivot,
		/// sizes it to this section's rect, and puts its bottom-left corner at world origin.
		/// </summary>
		void SetHolePosition(UnityEngine.Vector3 position)
		{
			Hole.transform.position = position;

			HolePanelRectTransform.anchorMin = new UnityEngine.Vector2(0.5f, 0.5f);
			HolePanelRectTransform.anchorMax = new UnityEngine.Vector2(0.5f, 0.5f);
			HolePanelRectTransform.pivot = new UnityEngine.Vector2(0, 0);
			HolePanelRectTransform.SetSizeWithCurrentAnchors(UnityEngine.RectTransform.Axis.Horizontal, RectTransform.rect.width);
			HolePanelRectTransform.SetSizeWithCurrentAnchors(UnityEngine.RectTransform.Axis.Vertical, RectTransform.rect.height);
			HolePanelRectTransform.transform.position = UnityEngine.Vector3.zero;
		}

		void SetHighlightPosition(UnityEngine.Vector3 position)
		{
			if (Highlight == null)
			{
				return;
			}
			Highlight.transform.position = position;
		}

		/// <summary>
		/// Starts at -1, so UpdateTargetUnitPosition does nothing until the event supplies a unit.
		/// </summary>
		int _targetUnitEid = -1;
	}
}
