/*
 * Shows the localized, grade-colored name of a relic set on an object that Play switches on and
 * OnAnimationFinished switches off. SetSetID stores the ID and refreshes the text, and an empty ID
 * clears the text.
 */
using System.Linq;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ConcertHallComponnet
{
	public class SetActivatedAnimation : MonoBehaviour
	{
		public Text NameText;
		
		protected string _setID = string.Empty;

		public void SetSetID(string setID)
		{
			_setID = setID;
			
			UpdateNameText();
		}
		
		public void Play()
		{
			gameObject.SetActive(true);
		}

		public void OnAnimationFinished()
		{
			gameObject.SetActive(false);
		}
		
		private void UpdateNameText()
		{
			if (string.IsNullOrEmpty(_setID))
			{
				NameText.text = string.Empty;
				return;
			}

			
			// The result is dereferenced directly, so a non-empty _setID must match an entry in
			// the RelicSet list.
			var gdSet = Contexts.Meta.GD.GetList<RelicSet>().FirstOrDefault((item) => item.id.Equals(_setID));
			NameText.text = Contexts.Meta.TextService.Get(gdSet.NameTextID);
			NameText.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(gdSet.GradeName);
		}
	}
}
