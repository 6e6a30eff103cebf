using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitPrefab : Base {
		/// <summary>
		/// 프리팹 경로.
		/// 이 값으로 1:1 맵핑.
		/// </summary>
		public string prefabPath;

		/// <summary>
		/// 로직 그룹이 같을 경우 동일 객체에 대하여 로직만 교체할 수 있음.
		/// </summary>
		public string prefabGroup;

		/// <summary>
		/// View Class 의 타입 명.
		/// ex) RespawnUnit, TimelineUnit, Deathrattle
		/// </summary>
		public string viewID;
		/// <summary>
		/// 무브 타입 string.
		/// </summary>
		public string moveType;

		/// <summary>
		/// 로직 분류 string.
		/// </summary>
		public string logicGroup;

		/// <summary>
		/// 텍스트 ID.
		/// </summary>
		public string textID;

		/// <summary>
		/// AB 경로.
		/// </summary>
		public string abPath;

		/// <summary>
		/// 이펙트 ab 경로.
		/// </summary>
		public string effABPath;

		private GameEnums.UnitMoveType _moveType = GameEnums.UnitMoveType.NULL_VAL;
		private GameEnums.UnitLogicGroup _logicGroup = GameEnums.UnitLogicGroup.NULL_VAL;

		/// <summary>
		/// Keyed by prefabPath, the value the prefab is mapped by one to one.
		/// </summary>
		public override object GetTableKey () {
			return prefabPath;
		}

		/// <summary>
		/// Parsed on first read and cached; NULL_VAL doubles as the "not parsed yet" marker, so it
		/// is parsed again on every read while the result stays NULL_VAL.
		/// </summary>
		public GameEnums.UnitMoveType MoveType {
			get {
				if(_moveType == GameEnums.UnitMoveType.NULL_VAL) {
					// Enum.Parse throws on a null, empty or unknown moveType, so the field must
					// hold a valid enum name.
					_moveType = (GameEnums.UnitMoveType)System.Enum.Parse(typeof(GameEnums.UnitMoveType), moveType);
				}
				return _moveType;
			}
		}

		/// <summary>
		/// Same lazy parse and cache as MoveType; an invalid logicGroup throws on first read.
		/// </summary>
		public GameEnums.UnitLogicGroup LogicGroup {
			get {
				if (_logicGroup == GameEnums.UnitLogicGroup.NULL_VAL) {
					_logicGroup = (GameEnums.UnitLogicGroup)System.Enum.Parse(typeof(GameEnums.UnitLogicGroup), logicGroup);
				}
				return _logicGroup;
			}
		}

	}

}
