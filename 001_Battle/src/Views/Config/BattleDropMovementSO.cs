/*
 * Shared drop motion ranges: appear duration, jump height, x and y travel, and how long a drop
 * stays still after appearing. Each derived property calls RandFloatIn(min, max) on every read,
 * and nothing is cached between reads.
 */
using FENVOLIA.Helper;
using Sirenix.OdinInspector;
using UnityEngine;
using Utils = FENVOLIA.Helper.Utils;

namespace Views.Config
{
    /// <summary>
    /// BattleDropEffectSO and BattleDropCustomSO both extend this class, so a change to a field
    /// here affects both kinds of asset.
    /// </summary>
    public abstract class BattleDropMovementSO : AssetSOBase
    {
		[Header("등장 연출(튀어나와서 움직임)")]
		[Tooltip("길이 (초)")]
		[Range(0.0001f, 10f)]
		public float DropAppearTime = 1.5f;

		[Tooltip("높이 - 최소")]
		[Range(0.0001f, 10f)]
		public float DropAppearHeightMin = 1.4f;
		[Tooltip("높이 - 최대")]
		[Range(0.0001f, 10f)]
		public float DropAppearHeightMax = 1.6f;
		public float DropAppearHeight => Utils.RandFloatIn(DropAppearHeightMin, DropAppearHeightMax);
		
		[Tooltip("X(좌우) 거리 - 최소")]
		[Range(0.0001f, 10f)]
		public float DropAppearDistXMin = 0.5f;
		[Tooltip("X(좌우) 거리 - 최대")]
		[Range(0.0001f, 10f)]
		public float DropAppearDistXMax = 2.4f;
		public float DropAppearDistX => Utils.RandFloatIn(DropAppearDistXMin, DropAppearDistXMax);

		[Tooltip("Y(좌우) 거리 - 최소")]
		[Range(0.0001f, 10f)]
		public float DropAppearDistYMin = 0.1f;
		[Tooltip("Y(좌우) 거리 - 최대")]
		[Range(0.0001f, 10f)]
		public float DropAppearDistYMax = 0.4f;
		public float DropAppearDistY => Utils.RandFloatIn(DropAppearDistYMin, DropAppearDistYMax);


		[Header("등장 후 정지 상태로 머무르는 시간 (초)")]
		[Tooltip("최소")]
		[Range(0.0001f, 10f)]
		public float DropStayTimeMin = 0.2f;
		[Tooltip("최대")]
		[Range(0.0001f, 10f)]
		public float DropStayTimeMax = 0.5f;
		public float DropStayTime => Utils.RandFloatIn(DropStayTimeMin, DropStayTimeMax);
    }
}
