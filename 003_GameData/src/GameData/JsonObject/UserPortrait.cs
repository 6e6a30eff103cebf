/*
 * Describes a user portrait choice. Customize parses its type and, for UNIT portraits only, looks
 * up the linked Unit row and takes that unit's thumbnail icon path.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject
{
	[Serializable]
	public class UserPortrait : BaseWithStringID
	{
		[SerializeField]
		protected string type;
		public GameEnums.UserPortraitType Type { get; protected set; } // [필드] 타입

		[SerializeField]
		protected string unitID;
		[NonSerialized] protected Unit _unit;
		public Unit Unit { get { return _unit; } }
		public string IconImagePath { get; protected set; } // NOI RESULT - 아이콘 이미지

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);

			GameEnums.UserPortraitType type;
			// A missing or unknown type becomes NULL_VAL rather than throwing.
			if(!Enum.TryParse(this.type, out type))
				type = GameEnums.UserPortraitType.NULL_VAL;

			// Only UNIT is handled; every other type leaves Unit and IconImagePath null.
			switch(type)
			{
				case GameEnums.UserPortraitType.UNIT:
					{
						_unit = gameData.Get<Unit>(unitID);
						// Reads through the Unit property, which returns the _unit set on the line
						// above.
						IconImagePath = Unit.GetIconThumbnailImagePath();
					}
					break;
			}
		}
	}
}
