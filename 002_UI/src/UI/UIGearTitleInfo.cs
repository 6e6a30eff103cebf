/*
 * Shows a gear's name and grade. Initialize sets the name from a text id, then converts the grade
 * number to a grade name, which is used both for the localized grade text and to look up the color
 * in the meta grade color list.
 */
using UnityEngine;
using GameEnums;
using Entitas.Unity;
using Utilities;
using GameData.JsonObject;
using FF.Types;
using FF.Types.Valu;
using GradeColorList = ResInfo.GradeColorList;

namespace UI
{
	namespace GearDetailInfoPopup
	{
		public class UIGearTitleInfo : MonoBehaviour
		{
			[SerializeField]
			private LocalizedText m_kGearNameText = null;
			[SerializeField]
			private LocalizedText m_kGradeText = null;

			public void Initialize(string strNameTextID, int nGrade)
			{
				SetGearNameText( strNameTextID );
				SetGearGradeText( nGrade );
				SetGearGradeTextColor( nGrade );
			}

			private void SetGearNameText( string strTextID )
			{
				m_kGearNameText.SetText( strTextID );
			}

			private void SetGearGradeText( int nGrade )
			{
				// The grade number becomes a grade name, then a text id, before it is shown.
				string strLocalizedGradeName = GameEnums.GradeConvert.ToTextID( GameEnums.GradeConvert.GearGradeToName( nGrade ) );
				m_kGradeText.SetText( strLocalizedGradeName );
			}

			private void SetGearGradeTextColor( int nGrade )
			{
				GradeColorList gradeColorList = Contexts.Meta.GetGradeColorList();
				m_kGradeText.text.color = gradeColorList.GetColorForGrade( GameEnums.GradeConvert.GearGradeToName( nGrade ) );
			}

			private void OnDestroy()
			{
				m_kGearNameText = null;
				m_kGradeText = null;
			}
		}
	}
}
