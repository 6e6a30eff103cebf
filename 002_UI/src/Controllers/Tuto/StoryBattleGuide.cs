/*
 * Shows one tutorial step in the "MainBattle" battle. The component registers for the
 * tutorial-unit event on Awake and unregisters on destroy. When the event fires, it shows the
 * matching dialog, records the unit and reveals the highlight and the next button. Update keeps
 * the highlight above that unit on screen, and ProcessNextStep posts an unpause job and hides
 * everything.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine.UI;
namespace Controllers.Tuto
{
	using UnityEngine;

	public class StoryBattleGuide : MonoBehaviour, IBtlMgrEventAnyTuto1UnitListener
	{
		public List<GameObject> dialogs = new List<GameObject>();
		/// <summary>
		/// -1 means no unit is tracked, so Update does nothing.
		/// </summary>
		private int _highlightUnitEid = -1;
		public GameObject highlight;
		public Button nextButton;

		private void Awake()
		{
			BattleManagerContext battleManagerContext = Contexts.BattleManager("MainBattle");
			battleManagerContext.btlMgrListenerUIEntity.AddBtlMgrEventAnyTuto1UnitListener(this);
		}

		private void OnDestroy()
		{
			BattleManagerContext battleManagerContext = Contexts.BattleManager("MainBattle");
			battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrEventAnyTuto1UnitListener(this);
		}

		private void Update()
		{
			if (_highlightUnitEid != -1)
			{
				BattleContext battleContext = Contexts.Battle("MainBattle");
				var highlightUnitGameObject = battleContext.ObjLookup.GetGameObject(_highlightUnitEid);
				if (highlightUnitGameObject)
				{
					Vector3 screenPoint = FF.GameInst.BattleRoot.battleFieldCamera.WorldToScreenPoint(highlightUnitGameObject.transform.position);
					// Lifts the marker 35 screen pixels above the unit's projected position.
					screenPoint = new Vector3(screenPoint.x, screenPoint.y + 35, screenPoint.z);
					var pointInRoot = this.transform.TransformPoint(screenPoint);
					highlight.transform.position = pointInRoot;
				}
			}
		}

		public void ProcessNextStep()
		{
			var battleManagerEntity = Contexts.BattleManager("MainBattle");
			var job = battleManagerEntity.CreateEntity();
			// The job carries the current unit id, so the reset to -1 must come after this line.
			job.AddBtlMgrProxyPauseByBattleTuto(false, _highlightUnitEid);

			highlight.SetActive(false);
			nextButton.gameObject.SetActive(false);

			_highlightUnitEid = -1;
		}

		public void OnBtlMgrEventAnyTuto1Unit(BattleManagerEntity entity, int unitEid, int tutoIdx)
		{
			// Marks the event entity as destroyed once it has been handled.
			entity.isBtlMgrDestroyed = true;
			// Only the first four dialogs are toggled, so the list needs at least four entries,
			// and a tutoIdx outside 0–3 hides all of them.
			for (int i = 0; i < 4; ++i)
			{
				this.dialogs[i].SetActive(i == tutoIdx);
			}

			this._highlightUnitEid = unitEid;

			highlight.SetActive(true);
			nextButton.gameObject.SetActive(true);
		}
	}
}
