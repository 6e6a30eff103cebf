/*
 * Mutable description of one effect to spawn: its position, behaviour, facing, offset, prefab ID,
 * scale, lifetime and owning entity. A caller fills in the properties, optionally starting from a
 * unit's bone position through the second constructor. It then calls Initialize once to settle the
 * facing and apply the offset to Pos.
 */
using FF.EntitasBase.ViewInterface;
using UnityEngine;

namespace Views.Effect
{
    public class EffectData
    {
        public Vector2 Pos { get; set; }
        public EffectBehaviorType BehaviorType { get; set; }
        public EffectBehaviorData BehaviorData { get; set; }
        public EffectFaceDirType FaceDirType { get; set; }
        public GameEnums.DirX FaceDir { get; set; }
        public Vector2 RevisedPos { get; set; }
        public bool LayeredByYPos { get; set; }

        private string _prefabID;
        public string PrefabID
        {
            get { return _prefabID; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Only assignments are checked; a PrefabID that was never set still reads as
                    // null.
                    throw new System.ArgumentException("PrefabID cannot be set null!");
                }

                _prefabID = value;
            }
        }

        public bool StartRandomFrame { get; set; }
        public float Scale { get; set; } = 1f;
        public float LifeTime { get; set; } = 5f;
        public SpineEffectControlData ControlData { get; set; }
        public BattleEntity Entity { get; set; }
        public bool FollowCameraPos { get; set; }

        public EffectData() { }
        public EffectData(BattleEntity unitE, string boneName)
        {
            // Looks the entity up through its battle context's ObjLookup. If no object is
            // registered for that ID, Pos stays at its default zero.
            var unitGO = Contexts.Battle(unitE.contextInfo.name).ObjLookup.GetGameObject(unitE.id.Value);
			
            if (unitGO != null)
            {
                var unitPosition = unitGO.GetComponent<IBattleUnitView>().GetUnitBonePositionInField(boneName);
                Pos = unitPosition;
            }
        }


        public void Initialize(string battleName)
        {
            // 처리
            var calcFaceDir = FaceDir;
            // Follow keeps the FaceDir already set. Random picks Left when a draw from 0 to 1
            // exceeds 0.5. Any other enum value throws.
            switch (FaceDirType)
            {
                case EffectFaceDirType.Follow:
                    calcFaceDir = FaceDir;
                    break;
                case EffectFaceDirType.Random:
                    calcFaceDir = Random.Range(0, 1f) > 0.5f ? 
                        GameEnums.DirX.Left : 
                        GameEnums.DirX.Right;
                    break;
                case EffectFaceDirType.Left:
                    calcFaceDir = GameEnums.DirX.Left;
                    break;
                case EffectFaceDirType.Right:
                    calcFaceDir = GameEnums.DirX.Right;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            FaceDir = calcFaceDir;

			var revisedPos = RevisedPos;
			// Example: with Pos (2, 1), RevisedPos (0.5, 0.3) and facing Left, the offset becomes
			// (-0.5, 0.3) and Pos becomes (1.5, 1.3). Pos is shifted in place, so calling
			// Initialize again adds the offset a second time.
			if (FaceDir == GameEnums.DirX.Left)
			{
				//좌측일때는 반전
				revisedPos.x *= -1;
			}
			Pos += revisedPos;
        }
    }
}
