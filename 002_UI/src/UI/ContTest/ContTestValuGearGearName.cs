/*
 * A window for one gear name. SetGearName parses the specialty and part strings and stores the
 * name id. Start then adds one grade row for each grade from 0 to 98 that has matching gear, and
 * passes each row the window's input text. SetGearName has to run before Start; otherwise the
 * filter uses default enum values and a null name id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
	public class ContTestValuGearGearName : ContTestWindowBase
	{
		public Text InputValueText;
		private GameEnums.Specialty _specialty;
		private GameEnums.GearPart _part;
		private string _nameID;

		public Text TitleText;
		public GameObject GradeRows;

		public void SetGearName(string specialty, string part, string nameID)
		{
			_specialty = (GameEnums.Specialty)Enum.Parse(typeof(GameEnums.Specialty), specialty);
			_part = (GameEnums.GearPart)Enum.Parse(typeof(GameEnums.GearPart), part);
			_nameID = nameID;
			TitleText.text = specialty + "_" + part + "_" + nameID;
		}

		protected override void Start()
		{
			base.Start();

			// Grades of 99 or above never get a row. Each pass scans the whole gear list again.
			for (int grade = 0; grade < 99; ++grade)
			{
				List<GameData.JsonObject.Gear> gears = Contexts.GameData.GetList<GameData.JsonObject.Gear>().FindAll(e => e.Specialty == _specialty && e.Part == _part && e.nameID == _nameID && e.grade == grade);
				if (gears.Count == 0)
					continue;

				GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/GearGearGrade").CreateInst(GradeRows.transform);
				ContTestValuGearGearGrade grow = go.GetComponent<ContTestValuGearGearGrade>();
				grow.PopulateGears(grade, gears, InputValueText);
			}
		}
	}
}
