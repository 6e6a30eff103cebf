/*
 * Passive skill concept: icon path, and a name text ID built as "UPN_" plus id.
 */
using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitPassiveSkillConcept : BaseWithStringID
	{
		/// <summary>
		/// 스프라이트 경로.
		/// </summary>
		public string iconPath;

        public string NameTextID { get { return "UPN_" + id; } }
	}
}
