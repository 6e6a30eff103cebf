/*
 * Holds one text entry as a key and a value; the table is keyed by key rather than by an id.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class Text : Base
    {
		
		public System.String key;
		public System.String value;
		
		public override object GetTableKey()
        {
            return key;
        }
	}
}
