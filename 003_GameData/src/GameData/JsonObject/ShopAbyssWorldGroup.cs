namespace GameData.JsonObject
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Group row keyed by index that holds map, area, wave and zone figures; NameText resolves its
	/// text id through GameData on every read.
	/// </summary>
	[Serializable]
	public class ShopAbyssWorldGroup : BaseGen<ShopAbyssWorldGroup>
	{
		// UNITY_BASE_CLASS=Gen

		public int index;
		public string prefabMap;
		public string nextTextID;
		public int area;
		public int wave;
		public int zoneV2;

		[SerializeField]
		private string nameTextID;

		public override object GetTableKey()
		{
			return index;
		}
		public string NameText { get { return GameData.GetTextResolve(nameTextID); } }
	}
}
