/*
 * Row matched by PassiveEffect_STAT on both stat and applyType, holding valueFormat.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject{
	[Serializable]
	public class PassiveEffect_STAT_ValueFormat : JsonObject.Base
	{
		public string stat;
		public string applyType;
		public string valueFormat;
	}
}
