/*
 * Maps a grade name, which is also the table key, to a time in seconds.
 */
namespace GameData.JsonObject
{
	using System;
	using UnityEngine;

	[Serializable]
	public class SearchGradeTime : Base
	{
		public string gradeName;
		public double timeSec;

		public override object GetTableKey()
		{
			return gradeName;
		}
	}
}
