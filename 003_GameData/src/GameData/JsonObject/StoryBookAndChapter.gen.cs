/*
 * Describes story books and their chapters. A book carries its category, family, unlock conditions
 * with their texts and story ids, cover prefabs and a Chapters list. A chapter row is keyed in its
 * table by asmtID rather than by an id.
 */
namespace GameData.JsonObject
{
	using System;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class StoryBook : BaseWithStringID
    {
		
		public System.String category;
		public System.String familyID;

		public List<FF.Types.WorldState.Cond> unlockCondWSs;
		public List<System.String> unlockCondTexts;
		public List<System.String> unlockStoryIDs;

		public System.String coverPrefab;
		public System.String coverThumbnailPrefab;

		public List<StoryChapter> Chapters = new List<StoryChapter>();
		
		
		/// <summary>
		/// For id ABC this gives SBN_ABC.
		/// </summary>
		public string NameTextID => $"SBN_{id}";
	}
	
	
	[Serializable]
    public class StoryChapter : Base
    {
		
		public System.String asmtID;
		public System.Boolean missionAccum;
		
		public override object GetTableKey()
        {
            return asmtID;
        }
		
		/// <summary>
		/// A chapter counts as test data when IsTestPrefixed accepts its asmtID.
		/// </summary>
		public override bool IsTestData()
        {
            return IsTestPrefixed(asmtID);
        }
	}
}
