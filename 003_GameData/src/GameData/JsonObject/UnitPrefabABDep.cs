using System.Collections.Generic;
using UnityEngine;

namespace GameData.JsonObject
{
    /// <summary>
    /// 유닛은 프리팹과 이펙트 AB 두 개가 붙어 있다.
    /// UnitPrefab 개체에 있는 모든 프리팹 AB 에 대한 추가 다운로드 번들을 필요로 하는지
    /// 체크하는 작업을 GameData 로드시 수행하는데, 매우 오래 걸리는 것으로 파악.
    /// 따라서 abDep 는 다음과 같은 조건에 대해 1회 체크하고 결과를 본 테이블에 기록해 둔다.
    /// 1. UnitPrefab.abPath, effABPath 양쪽 조합에 대해 체크한다.
    /// </summary>
    [System.Serializable]
	public class UnitPrefabABDep : Base {
	    /// <summary>
	    /// 프리팹 AB 경로.
	    /// </summary>
		public string abPath;

		/// <summary>
		/// 의존성 체크 후 필요 추가 다운로드 AB 목록.
		/// </summary>
		public List<string> abDep;

		/// <summary>
		/// One dependency record per prefab AB path, keyed by abPath.
		/// </summary>
		public override object GetTableKey () {
			return abPath;
		}
	}
}
