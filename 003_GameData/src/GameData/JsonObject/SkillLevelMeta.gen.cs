/*
 * Maps a unit level to an active skill level and three passive skill levels. After SetupSecurity
 * it also keeps obscured copies of these values for runtime reads.
 */
namespace GameData.JsonObject
{
	using System;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class SkillLevelMeta : Base, ISecureGameData
    {
		
		[SerializeField]
        private System.Int32 unitLv;
		[SerializeField]
        private System.Int32 activeSkillLv;
		[SerializeField]
        private System.Int32 psvSkillLv1;
		[SerializeField]
        private System.Int32 psvSkillLv2;
		[SerializeField]
        private System.Int32 psvSkillLv3;
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt unitLv_s;
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt activeSkillLv_s;
		
		public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> psvSkillLevels_s;
		
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt GetPsvSkillLv(int skillNo)
        {
            // skillNo is 1-based, so skillNo 1 reads psvSkillLv1. Values outside 1..3, or calls
            // made before SetupSecurity, throw.
            return psvSkillLevels_s[skillNo - 1];
        }
		
		public void SetupSecurity()
        {
            unitLv_s = unitLv;
            activeSkillLv_s = activeSkillLv;
            // The list order sets the 1-based mapping used by GetPsvSkillLv.
            psvSkillLevels_s = new List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>() { psvSkillLv1, psvSkillLv2, psvSkillLv3 };
        }
	}
}
