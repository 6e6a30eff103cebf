/*
 * Skill selection row holding a selection type name, a numeric value and a battle skill number.
 * SetupSecurity copies these into Obscured fields, and the selection type is exposed through a
 * lazily parsed enum.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitSkillSelect : BaseWithStringID
	{
		/// <summary>
		/// 기준 타입.
		/// </summary>
		[SerializeField]
		private string selectType;

		[SerializeField]
		private float value;

		/// <summary>
		/// 전투스킬 번호
		/// </summary>
		[SerializeField]
		private int skillNo;

		private GameEnums.UnitSkillSelectType _selectType = GameEnums.UnitSkillSelectType.NULL_VAL;

		/// <summary>
		/// 시크릿 생성 보호.
		/// </summary>
		[System.NonSerialized]
		public ObscuredString selectType_s;

		/// <summary>
		/// 시크릿 생성 보호.
		/// </summary>
		[System.NonSerialized]
		public ObscuredFloat value_s;
		
		/// <summary>
		/// 시크릿 생성 보호.
		/// </summary>
		[System.NonSerialized]
		public ObscuredInt skillNo_s;

		public GameEnums.UnitSkillSelectType UnitSkillSelectType
		{
			get
			{
				// Parses selectType_s on the first read and caches the result, so SetupSecurity
				// must run first. A name that parses to NULL_VAL is parsed again on every read,
				// and an unknown name makes Enum.Parse throw.
				if (_selectType == GameEnums.UnitSkillSelectType.NULL_VAL)
				{
					_selectType = (GameEnums.UnitSkillSelectType)System.Enum.Parse(typeof(GameEnums.UnitSkillSelectType), selectType_s);
				}
				return _selectType;
			}
		}

		public override void SetupSecurity()
		{
			base.SetupSecurity();
			selectType_s = selectType;
			value_s = value;
			skillNo_s = skillNo;
		}
	}
}
