/*
 * Result popup shown after a finished Eclipse battle. Init takes the room's grade, resets the
 * retry button and writes the localized difficulty line in that grade's color. Close and Android
 * back only close the popup, while retry closes it and reopens the Eclipse dungeon popup.
 */
using FF;
using FF.Types;
using Sound;
using UI.IconSlotGrids;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Eclipse
{
    public class EclipseBattleResult : T1MenuUI
    {
		public LocalizedText EclipseDifficulty;
		public MonsterIconGrid MonsterIconGrid;
		public IconGrids.ValuIconGrid ValuIconGrid;
		public ButtonComponents.DarkableButton RetryButton;

		GameEnums.GradeName _grade;
		bool _retry = false;

		public override void OnAndroidBackButton()
		{
			OnClickCloseButton();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			MonsterIconGrid.CleanUp();
			ValuIconGrid.CleanUp();
		}

		public void Init( GameEnums.GradeName grade )
        {
			_grade = grade;
			RetryButton.SetButtonState( global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal, false );
			OnChangedEclipseDifficulty();
		}

		public void OnClickCloseButton()
		{
			Close();
		}

		public void OnClickRetryButton()
		{
			Close();
			FF.UIOpener.OpenMenuUI( "ui_eclipse", "EclipseDungeonPopup", (GameObject go) =>
			{
				Sound.BGMPlayer.Instance.Pause();
			} );
		}

		void OnChangedEclipseDifficulty()
		{
			GameEnums.GradeName grade = _grade;
			Color gradeColor = Contexts.Meta.GetGradeColorList().GetColorForGrade( grade );
			// The grade name is wrapped in a rich-text color tag built from the grade color as
			// RGBA hex, so pure red gives <color=#FF0000FF>, and the result fills the
			// ECLIPSE_LOBBY_DIFF text.
			EclipseDifficulty.SetText( "ECLIPSE_LOBBY_DIFF", "<color=#" + ColorUtility.ToHtmlStringRGBA(gradeColor) + ">" + Contexts.Meta.TextService.Get( GameEnums.GradeConvert.ToTextID(grade) ) + "</color>" );
		}
	}
}
