/*
 * Pass row keyed by index that also carries a string id, several text ids and an optionalGroup
 * list of ints. Its text properties resolve their ids through GameData each time they are read.
 */
namespace GameData.JsonObject
{
	using System.Collections.Generic;
	using System;
	using UnityEngine;

	[Serializable]
	public class ShopPass : BaseGen<ShopPass>
	{
		// UNITY_BASE_CLASS=Gen

		public int index;
		[SerializeField]
		private string id;
		[SerializeField]
		private string nameTextID;
		[SerializeField]
		private string buyTextID;
		[SerializeField]
		private string descTextID;
		[SerializeField]
		private string scoreTextID;
		public List<int> optionalGroup;

		public override object GetTableKey()
		{
			return index;
		}
		/// <summary>
		/// The string id is reached only through StrID; lookups by table key use index.
		/// </summary>
		public string StrID { get { return id; } }
		public string NameText { get { return GameData.GetTextResolve(nameTextID); } }
		public string BuyText { get { return GameData.GetTextResolve(buyTextID); } }
		public string DescText { get { return GameData.GetTextResolve(descTextID); } }
		public string ScoreText { get { return GameData.GetTextResolve(scoreTextID); } }
	}
}
