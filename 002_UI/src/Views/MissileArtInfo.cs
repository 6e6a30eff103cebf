/*
 * Holds a missile's inspector-set art settings and merges a single hit or crit effect with an
 * optional extra list into a fresh list, from which one entry can be picked at random.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Views {
	[DisallowMultipleComponent]
	public class MissileArtInfo : MonoBehaviour {
		[Header ("이동속도 (직선 발사체만 적용)")]
		public float MoveSpeed = 0f;

		[Header ("회전속도 (1.0 = 1초에 1바퀴)")]
		public float SpinSpeed = 0f;

		[Header ("각도 적용 여부 (회전 속도가 0이어야 함)")]
		public bool ApplyAngle = false;

		[Header ("Throw 1/2로 들어올리는 중에 숨김")]
		public bool HideWhenLifted = false;

		[Header ("타격 시 일반 이펙트 ('Effects/' 이하 입력)")]
		public string HitEff;
		public List<string> HitEffsMore;
		[Header ("타격 시 크리 이펙트 ('Effects/' 이하 입력)")]
		public string CriEff;
		public List<string> CriEffsMore;

		[Header ("미사일의 타격 목표 box위치: " +
				"0보다 작거나 1보다 큰 값도 가능. " +
				"예) 하단 중앙=(0, 0), 상단 중앙=(0, 1) 좌하단=(-0.5, 0)")]
		public Vector2 TargetAnchor = Vector2.zero;

		/// <summary>
		/// Builds a new list on each read, skipping null and empty entries; for example HitEff ""
		/// with HitEffsMore {"A", ""} gives {"A"}, so this returns true.
		/// </summary>
		public bool HasHitEff {
			get {
				return HitEffs.Count > 0;
			}
		}

		public List<string> HitEffs {
			get {
				var listEffs = new List<string> ();
				if (!string.IsNullOrEmpty (HitEff)) {
					listEffs.Add (HitEff);
				}
				HitEffsMore?.ForEach (proj => {
					if (!string.IsNullOrEmpty (proj)) {
						listEffs.Add (proj);
					}
				});
				return listEffs;
			}
		}

		public string AnyHitEff {
			get {
				var projs = HitEffs;

				if (projs.Count == 0) {
					return "";
				} else {
					// Random.Range with ints excludes the maximum, so each index from 0 to Count-1
					// can be returned; with no effects the result is an empty string.
					return projs[UnityEngine.Random.Range (0, projs.Count)];
				}
			}
		}

		public bool HasCriEff {
			get {
				return CriEffs.Count > 0;
			}
		}

		public List<string> CriEffs {
			get {
				var listEffs = new List<string> ();
				if (!string.IsNullOrEmpty (CriEff)) {
					listEffs.Add (CriEff);
				}
				CriEffsMore?.ForEach (proj => {
					if (!string.IsNullOrEmpty (proj)) {
						listEffs.Add (proj);
					}
				});
				return listEffs;
			}
		}

		public string AnyCriEff {
			get {
				var projs = CriEffs;

				if (projs.Count == 0) {
					return "";
				} else {
					return projs[UnityEngine.Random.Range (0, projs.Count)];
				}
			}
		}
	}
}
