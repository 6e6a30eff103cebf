/*
 * Displays a relic set's board: its name, its effect lines, whether the filled or the empty panel
 * is visible, and an animator trigger of "Play" or "Idle". SetSetID first checks the ID against
 * the RelicSet list and stores an empty string for unknown IDs. The later steps can then treat
 * empty as "no set", and their lookups always find an entry. Every view is refreshed from _setID
 * in sequence.
 */
using System.Linq;
using GameData.JsonObject;
using UI.Badge;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using System.Collections.Generic;
using UnityEngine.Serialization;

namespace UI.ConcertHallComponnet
{
	public class SetEffectBoard : MonoBehaviour
	{
		public GameObject SetEffectPanel;
		
		public Text NameText;

		public List<Text> EffectDescTexts;

		public GameObject EmptySetEffectPanel;
		

		public Animator SetEffectBoardAnimator;

		protected string _setID = string.Empty;
		
		public void SetSetID(string setID)
		{
			var gdSet = Contexts.Meta.GD.GetList<RelicSet>().Where((item) => item.id.Equals(setID)).FirstOrDefault();
			// An unknown ID collapses to the empty state instead of being stored.
			_setID = (gdSet == null) ? string.Empty : setID;
			
			UpdateEmptySetEffectPanel();
			UpdateSetEffectPanel();
			UpdateSetEffectBoardState();
			UpdateEffectDescTexts();
			UpdateNameText();
		}


		private void UpdateNameText()
		{
			if (string.IsNullOrEmpty(_setID))
			{
				NameText.text = string.Empty;
				return;
			}

			
			var gdSet = Contexts.Meta.GD.GetList<RelicSet>().FirstOrDefault((item) => item.id.Equals(_setID));
			NameText.text = Contexts.Meta.TextService.Get(gdSet.NameTextID);
			NameText.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(gdSet.GradeName);
		}

		private void UpdateEmptySetEffectPanel()
		{
			EmptySetEffectPanel.SetActive(string.IsNullOrEmpty(_setID));
		}
		
		private void UpdateSetEffectPanel()
		{
			SetEffectPanel.SetActive(!string.IsNullOrEmpty(_setID));
		}
		
		private void UpdateEffectDescTexts()
		{
			if (string.IsNullOrEmpty(_setID))
			{
				EffectDescTexts.ForEach((text) => { text.text = string.Empty; });
				return;
			}

			var gdSet = Contexts.Meta.GD.GetList<RelicSet>().FirstOrDefault((item) => item.id.Equals(_setID));
			
			for (int i = 0 ; i < EffectDescTexts.Count ; ++i)
			{
				// Effects past EffectDescTexts.Count are not shown, and spare texts are cleared;
				// for example, 4 texts with 2 effect IDs leave texts 2 and 3 empty.
				if (i < gdSet.effectIDs.Count)
				{
					var pE = Contexts.GameData.GameData.GetPE(gdSet.effectIDs[i]);
					EffectDescTexts[i].text = pE.GetEffectTextFull();
				}
				else
				{
					EffectDescTexts[i].text = string.Empty;	
				}
			}
		}
		
		private void UpdateSetEffectBoardState()
		{
			// All triggers are reset first so a trigger still pending from an earlier call cannot
			// fire after the new one.
			foreach (var parameter in SetEffectBoardAnimator.parameters)
			{
				SetEffectBoardAnimator.ResetTrigger(parameter.name);
			}

			SetEffectBoardAnimator.SetTrigger(string.IsNullOrEmpty(_setID) ? "Idle" : "Play");
		}
	}
}
