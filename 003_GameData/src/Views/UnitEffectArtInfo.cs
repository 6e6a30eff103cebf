/*
 * Configures where an effect is placed on a unit and how it is scaled. It can pin the effect to an
 * anchor point in the unit's box, attach it to a named bone, or place it at random inside the box.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Views
{
	/// <summary> 이펙트 설정 </summary>
	[DisallowMultipleComponent]
	public class UnitEffectArtInfo : MonoBehaviour
	{
		public enum ScaleT
		{
			NoScale,
			FitWidth,
			FitHeight,
			FitMin,
			FitMax,
		}

		public enum ArtType
		{
			Anchor,
			BoneFollow,
			RandomInBox,
			/// <summary>
			/// An alias with the same value as BoneFollow, so both names select the same mode.
			/// </summary>
			BONE_FOLLOW = BoneFollow,
		}

		[Header("Anchor: 박스 위치로 설정, BoneFollow: 유닛의 특정 본에 붙임")]
		public ArtType artType;
		
		[Header("box위치: 0보다 작거나 1보다 큰 값도 가능. 예) 하단 중앙=(0, 0), 상단 중앙=(0, 1) 좌하단=(-0.5, 0)")]
		public Vector2 Anchor = Vector2.zero;

		[Header("랜덤 box의 X, Y 비율: 0~1 사이, X는 가운데 기준, Y는 하단 기준")]
		public Vector2 RandomBoxRate = Vector2.one;
		
		[Header("BoneFollow 타입에서 사용되는 본의 이름")]
		public string BoneName;
		
		[Header("배율 조절 기준")]
		[Tooltip("Min: 너비/높이 중에 작은 것 적용, Max: 너비/높이 중에 큰 것 적용")]
		public ScaleT ScaleType;
		public bool nonPausable = false;

		void OnValidate()
		{
			// Strips stray whitespace typed in the inspector, so the name can match a bone name
			// exactly.
			BoneName = BoneName.Trim();
		}
	}
}
