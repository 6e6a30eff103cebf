/*
 * A row for one specialty and part pair. It shows one button per distinct gear name among the
 * matching gear data, labeled with the name id and the display name. Pressing a button opens the
 * gear-name window and passes the three strings through its setup callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FF;

namespace UI.ContTest
{
	public class ContTestValuGearSpePartRow : MonoBehaviour
	{
		public Text Specialty;
		public Text Part;
		public GameObject NameButtons;

		public void PopulateGearNames(GameEnums.Specialty specialty, GameEnums.GearPart part)
		{
			Specialty.text = specialty.ToString();
			Part.text = part.ToString();

			var list = Contexts.GameData.GetList<GameData.JsonObject.Gear>().FindAll(e => e.Specialty == specialty && e.Part == part);
			HashSet<Tuple<string, string, string>> nameSet = new HashSet<Tuple<string, string, string>>();
			foreach (GameData.JsonObject.Gear jsonGear in list)
			{
				// Tuples compare by value, so only the first gear with each triple makes a button;
				// for example, three grades sharing one nameID give one button.
				Tuple<string, string, string> fullName = new Tuple<string, string, string>(jsonGear.specialty, jsonGear.part, jsonGear.nameID);
				if (nameSet.Contains(fullName) == false)
				{
					nameSet.Add(fullName);

					GameObject go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/GearNameButton").CreateInst(NameButtons.transform);
					ContTestButton contButton = go.AddComponent<ContTestButton>();
					// Stores the enum names, which SetGearName turns back into enums with
					// Enum.Parse.
					contButton.Params.Strs["spe"] = specialty.ToString();
					contButton.Params.Strs["part"] = part.ToString();
					contButton.Params.Strs["nameID"] = jsonGear.nameID;
					contButton.OnClick.AddListener(OnGearNameButtonPressed);
					go.GetComponentInChildren<Text>().text = jsonGear.nameID + " - " + Meta.GameDataService.GetGearName(jsonGear);
				}
			}
		}

		private void OnGearNameButtonPressed(ContTestButtonParams prms)
		{
			UIOpener.OpenContTestUI("Valu/GearGearName", (go) =>
			{
				go.GetComponent<ContTestValuGearGearName>().SetGearName(prms.Strs["spe"], prms.Strs["part"], prms.Strs["nameID"]);
			});
		}


	}
}
