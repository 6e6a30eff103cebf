/*
 * Per-battle camera intro asset. It holds separate step lists for x position, y position and zoom,
 * plus a total length, and is loaded by battle name from "Battle/Config/BattleCameraIntro_<name>".
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace Views.Config
{
	[CreateAssetMenu(fileName = "New BattleCameraIntroSO", menuName = "ProjectFF/BattleCameraIntroSO")]
	public class BattleCameraIntroSO : AssetSOBase
	{
		public List<CameraSequence> xPosSequence;

		public List<CameraSequence> yPosSequence;
		public List<CameraSequence> zoomSequence;
		public float totalLength;

		public static BattleCameraIntroSO GetStaticForBattleName(string battleName)
		{
			return Contexts.Meta.AssetService.GetStaticSO<BattleCameraIntroSO>("so", $"Battle/Config/BattleCameraIntro_{ battleName }");
		}

		[System.Serializable]
		public class CameraSequence
		{
			public enum ActionType
			{
				Set,
				Wait,
				ChangeValue,
				PLAY,
				/// <summary>
				/// SET and WAIT are aliases with the same values as Set and Wait (0 and 1), so
				/// either spelling compares equal. PLAY has the value 3.
				/// </summary>
				SET = Set,
				WAIT = Wait,
			}

			public ActionType Action;
			public float duration = 0;
			public float value = 0;
		}

	}

}
