/*
 * Plain row linking a tutorial ID to the ID of its prior tutorial.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject
{
	[Serializable]
	public class PriorTutorial : JsonObject.Base
	{
		public string tutorialID;
		public string priorTutorialID;
	}
}
