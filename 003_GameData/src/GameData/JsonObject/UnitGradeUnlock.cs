/*
 * Unlock rule keyed by a grade string, which Customize parses into GradeName. The lock holds while
 * the unlock state reports that grade not yet obtained, and the alert message inserts the grade's
 * resolved text into a format string.
 */
using UnityEngine;


namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitGradeUnlock : UnlockBase {

		[SerializeField]
		private string grade;

		public override object GetTableKey () {
			return grade;
		}

		public GameEnums.GradeName GradeName { get; protected set; }

		public override void Customize (IGameData gameData) {
			base.Customize (gameData);
			GradeName = GameEnums.GradeConvert.ParseGradeName(grade);
		}

		public override bool IsStateLocked (IUnlockState state) {
			return ! state.IsUnitGradeGotForUnlock(GradeName);
		}

		public override string GetLockAlertMessage () {
			var format = this.GameData.GetTextResolve("LOCKED_BY_UNIT_FIRST_GET");
			var msg = this.GameData.GetTextResolve(GameEnums.GradeConvert.ToTextID(GradeName));
			return string.Format(format, msg);
		}
	}
}
