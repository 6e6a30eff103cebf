using CALTAVIA.Tutorial.TutorialSectionComponent;
using System.Collections;
using System.Linq;

namespace CALTAVIA.Tutorial.TutorialSections.Tut001A
{
	/// <summary>
	/// 활성기 튜토리얼 섹션
	/// </summary>
	public class AboutActiveSkillSection : TutorialSection
	{
		public UnityEngine.GameObject TargetBoard;
		public UnityEngine.GameObject Highlight;
		public UnityEngine.GameObject SubsectionA;
		public UnityEngine.GameObject SubsectionB;

		public override void Proceed()
		{
			StartCoroutine(ProceedAsync());
		}

		public IEnumerator ProceedAsync()
		{
			SubsectionA.SetActive(true);
			SubsectionB.SetActive(false);

			var btlCtx = _toolkit.GetBattleContext("MainBattle");
			var userPartyInfo = _toolkit.GetWorldInstService().GetUserParty(GameEnums.PartyType.Default.ToString());
			// Only non-negative ids are checked; negative entries in the party list are skipped,
			// so an empty party waits forever.
			var memberEids = userPartyInfo.worldPartyUnitEids.Value.Where(item => item >= 0);
			for (; ; )
			{
				var isCooltime = false;
				foreach (var eid in memberEids)
				{
					var entity = btlCtx.GetEntityWithBattleUnitWorldEid(eid);
					if (entity == null)
					{
						continue;
					}
					if (entity.hasBattleActiveSkillCooltime == false
					   || entity.hasBattleFinalStatCooltime == false)
					{
						continue;
					}
					// A ratio below 0.1 ends the wait, for example a remaining cooltime of 2
					// against a full cooltime of 30 gives 0.067.
					if (((float)entity.battleActiveSkillCooltime.Value / (float)entity.battleFinalStatCooltime.Value) < 0.1f)
					{
						isCooltime = true;
						break;
					}
				}
				if (isCooltime == true)
				{
					break;
				}
				// The check runs again on each frame until at least one member is close to ready.
				yield return null;
			}

			SubsectionA.SetActive(false);
			SubsectionB.SetActive(true);

			var partyObjectName = "BattleSceneUI/MenuWinBase/FieldBattle/Party";
			var partyTransform = _toolkit.GetUIRoot().transform.Find(partyObjectName);
			if (partyTransform == null)
			{
				TriggerAbortedEvent("Failed to find object. Check below path.\n" + partyObjectName);
				yield break;
			}

			var party = partyTransform.GetComponent<UI.Party.Party>();
			if (party == null)
			{
				TriggerAbortedEvent("Cannot find Party component. Check below path.\n" + partyObjectName);
				yield break;
			}

			var targetTransforms = new System.Collections.Generic.List<UnityEngine.Transform>();
			var targetOldParent = new System.Collections.Generic.List<UnityEngine.Transform>();
			// Only the first member whose skill gauge is active in the hierarchy is moved, and the
			// loop stops there.
			foreach (var item in party.MemberStatePanels.Where(item => item != null))
			{
				if (item.SkillGaugePanel.gameObject.activeInHierarchy == true)
				{
					var tr = item.SkillGaugePanel.transform;
					targetTransforms.Add(tr);
					targetOldParent.Add(tr.parent);

					// The gauge keeps its world position when moved onto the board, so the
					// highlight can copy that position.
					tr.SetParent(TargetBoard.transform, true);
					if (Highlight != null)
					{
						Highlight.transform.position = tr.position;
					}
					break;
				}
			}

			// The current rate is saved before pausing, so the handler below can restore it later.
			var gameSpeed = Contexts.Meta.TimeService.GetTimeRate();
			Contexts.Meta.TimeService.SetTimeRate(0f);

			// This handler restores the speed and puts each moved gauge back under its parent. The
			// sibling index is not saved here, so a gauge may come back in a different order.
			void onProceedNextTutorialSection(object sender, System.EventArgs args)
			{
				Contexts.Meta.TimeService.SetTimeRate(gameSpeed);
				for (int i = 0; i < targetTransforms.Count; ++i)
				{
					targetTransforms[i].transform.SetParent(targetOldParent[i]);
				}
			}
			ProceedNextTutorialSectionEvent += onProceedNextTutorialSection;
		}

		/// <summary>
		/// This is called from the finish button, and it raises the event that undoes the pause and
		/// the reparenting.
		/// </summary>
		public void OnClickFinishButton()
		{
			TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
		}

		protected override TutorialSection GetNextTutorialSection()
		{
			return NextTutorialSections.FirstOrDefault();
		}
	}
}
