/*
 * Ascension row keyed by baseUnitID. Customize turns each id in mats into the first UnitFilter
 * with that id, found by a linear search. List.Find yields null on no match and that null is still
 * added, so MatUnitFilters stays index-aligned with mats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
	[Serializable]
	public class UnitAscend : Base
	{
		public string baseUnitID;
		public string fixUnitID;
		public string randUnitFilter;
		public List<GCLChanceInfoValue> randUnitGCObj_chanceValues;
		public List<string> mats;

		public override object GetTableKey () { return baseUnitID; }

		private List<UnitFilter> _matUnitFilters;
		public List<UnitFilter> MatUnitFilters { get { return _matUnitFilters; }}

		public override void Customize (IGameData gameData)
		{
			base.Customize (gameData);

			_matUnitFilters = new List<UnitFilter>();
			foreach(string ufID in mats)
			{
				UnitFilter uf = gameData.GetList<UnitFilter>().Find((e) => { return e.id == ufID; });
				_matUnitFilters.Add(uf);
			}
		}
	}
}
