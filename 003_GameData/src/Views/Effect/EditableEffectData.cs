/*
 * Inspector-editable settings for spawning effects. The group form carries counts, spawn areas and
 * min/max ranges for delay, scale and lifetime. The single-effect form uses fixed values, and
 * small shared blocks cover spine fading and movement. Direction and position values that are set
 * while running are kept private or hidden, so the inspector does not show them, and the private
 * ones are not serialized.
 */
using System.Collections.Generic;
using GameEnums;
using UnityEngine;
using UnityEngine.Serialization;

namespace Views.Effect
{
    [System.Serializable]
    public class EditableEffectGroupData
    {
        [Header("<등장 타입>")]
        [Tooltip("Random: 이펙트가 무작위로 등장\nAtOnce: 이펙트가 모두 한번에 등장함(미구현)\nWave: 파도처럼 앞->뒤로 이펙트가 등장함(미구현)")]
        public EffectGroupType groupType;
       
        [Header("<행동 타입>")] 
        [Tooltip("Fixed: 제자리에서 나옴\nDirectMissile: 직선 운동\n")]
        public EffectBehaviorType behaviorType;
        
        public EffectBehaviorData behaviorData;

        /// <summary>
        /// Private and without SerializeField, so it holds only a value assigned at runtime through
        /// Pos.
        /// </summary>
        private Vector2 _pos;
        
        [Tooltip("이펙트가 보여질 x축 범위")]
        public float width;

        [Tooltip("이펙트가 보여질 y축 범위")]
        public float height;
        
        [Header("<위치 정보>")]
        [Tooltip("Y PosBaseType: 스킬의 시전 Y위치 기준\nUnit: 시전자 유닛의 Y위치\nPortal: 포털 위치 (Y = 0)")]
        public EffectPosBaseType yPosBaseType;

        public Vector2 revisedPos = Vector2.zero;

        [Tooltip("이펙트가 Y좌표에 따라서 레이어링 되도록 표시")] 
        public bool layeredByYPos = false;
        
        [Header("<방향>")]
        [Tooltip("FollowUnit: 스킬 시전 유닛이 보는 방향\nRandom: 랜덤한 방향\nForceLeft: 전부 왼쪽\nForceRight: 전부 오른쪽")]
        public EffectFaceDirType faceDirType;

        private DirX _faceDir;

        /// <summary>
        /// The Range bounds apply only to inspector editing; code can still assign values outside 0
        /// to 10.
        /// </summary>
        [Header("<딜레이> 고정해서 쓰고 싶으면 min, max값 동일하게 설정")] 
        [Range(0.0f, 10.0f)]
        public float minDelay;
        [Range(0.0f, 10.0f)]
        public float maxDelay;

        [Header("<임의의 프레임부터 재생>")] 
        public bool startRandomFrame = false;

        [Header("<크기> 고정해서 쓰고 싶으면 min, max값 동일하게 설정")] 
        [Range(0.1f, 10.0f)]
        public float minScale = 1f;
        [Range(0.1f, 10.0f)]
        public float maxScale = 1f;

        [Header("<유지시간> 고정해서 쓰고 싶으면 min, max값 동일하게 설정")] 
        [Range(0.1f, 10.0f)]
        public float minLifeTime = 5f;
        [Range(0.1f, 10.0f)]
        public float maxLifeTime = 5f;
        
        [Header("<나오는 이펙트 목록>")] 
        public List<string> prefabIDs = null;
        [Header("<나오는 이펙트 목록>")] 
        public List<string> prefabSkinViewIDs = null;
        /// <summary>
        /// Public but hidden, so Unity still serializes it while the inspector does not show it.
        /// </summary>
        [HideInInspector] public List<string> _prefabIDs = null;
        
        [Header("<이펙트 켜기/끄기>")]
        public bool enabled = true;
        
        [Header("<등장 이펙트 수>")] 
        public int effCount;
        
        /// <summary>
        /// FormerlySerializedAs lets assets saved under the old field name fadeOutData load into
        /// controlData.
        /// </summary>
        [FormerlySerializedAs("fadeOutData")]
        [Header("<스파인 컨트롤> 페이드아웃, 고스팅")] 
        public SpineEffectControlData controlData;
        

        public Vector2 Pos
        {
            get => _pos;
            set => _pos = value;
        }

        public DirX FaceDir
        {
            get => _faceDir;
            set => _faceDir = value;
        }
    }

    [System.Serializable]
    public class EditableEffectData
    {
        /// <summary>
        /// Hidden from the inspector but still serialized because it is public; the same holds for
        /// faceDir below.
        /// </summary>
        [HideInInspector]
        public Vector2 pos;
        
        [Header("<행동 타입>")] 
        [Tooltip("Fixed: 제자리에서 나옴\nDirectMissile: 직선 운동\n")]
        public EffectBehaviorType behaviorType;
        
        public EffectBehaviorData behaviorData;

        [Header("<방향>")]
        [Tooltip("FollowUnit: 스킬 시전 유닛이 보는 방향\nRandom: 랜덤한 방향\nForceLeft: 전부 왼쪽\nForceRight: 전부 오른쪽")]
        public EffectFaceDirType faceDirType;
        
        [HideInInspector]
        public DirX faceDir;
        
        [Header("<위치 조정>")] 
        public Vector2 revisedPos = Vector2.zero;
        public bool layeredByYPos = false;
        
        [Header("<이펙트 ID>")] 
        public string prefabID;
        public string prefabSkinViewID;

        [Header("<임의의 프레임부터 재생>")] 
        public bool startRandomFrame = false;
        
        [FormerlySerializedAs("fadeOutData")]
        [Header("<스파인 컨트롤> 페이드아웃, 고스트 끄기 등")] 
        public SpineEffectControlData controlData;
        

        [Header("<크기>")] 
        [Range(0.1f, 10.0f)]
        public float scale = 1f;

        [Header("<유지시간> - 0이면 계속 유지(프로그램에서 삭제)"), Range(0.0f, 10.0f)]
        public float lifeTime = -1f;
    }

    [System.Serializable]
    public class SpineEffectControlData
    {
        public float fadeOutStartTime = -1f;
        public float ghostingDisableStartTime = -1f;
    }

    [System.Serializable]
    public class EffectBehaviorData
    {
        /// <summary>
        /// A private backing field without SerializeField, so the direction is not saved with the
        /// asset and holds only what is assigned through Direction.
        /// </summary>
        DirX _direction;
        public DirX Direction { get => _direction; set => _direction = value; }
        public float speed = 5f;
    }
}
