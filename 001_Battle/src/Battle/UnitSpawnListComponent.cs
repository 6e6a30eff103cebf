using System.Collections.Generic;
using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    /// <summary>
    /// One pending spawn: world unit id, boss flag, spawn position and an optional HP override.
    /// </summary>
    public class UnitSpawnData
    {
        /// <summary>
        /// Leaving customHP at -1 means no custom HP is set, so the unit's own HP is kept.
        /// </summary>
        public UnitSpawnData(int worldEid, bool isBoss, Vector2 genPos, long customHP = -1)
        {
            WorldEid = worldEid;
            IsBoss = isBoss;
            GenPos = genPos;
            CustomHP = customHP;
        }

        //Spawn할 유닛의 EID
        public int WorldEid;
        //Boss 여부
        public bool IsBoss;
        //생성 위치
        //하늘과 땅 Split된 X 좌표값
        public Vector2 GenPos;
        //해당 유닛이 소환된 몹이 가져야할 커스텀 체력
        //체력값 초기화는 치명적이기 때문에 나중에 초기화가 가능하도록 추가
        //-1인 경우는 체력이 초기화가 되지 않았음을 의미합니다.
        public ObscuredLong CustomHP;
    }

    /// <summary>
    /// Queue of units for a spawner to create.
    /// </summary>
    [Battle]
    public sealed class UnitSpawnListComponent : Entitas.IComponent
    {
        // 스폰시킬 유닛 Eid와 위치 정보
        public List<UnitSpawnData> List;
    }
}
