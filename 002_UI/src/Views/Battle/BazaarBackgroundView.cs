/*
 * Keeps the two crowd objects of a battle background horizontally in step with the unit spawners:
 * a spawner position change moves the left crowd for the user team and the right crowd for any
 * other team.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using GameEnums;

namespace Views.Battle
{
    public class BazaarBackgroundView : BattleBackgroundView,IPositionListener
    {
        public GameObject crowdLeft;
        public GameObject crowdRight; 

        public override void SetEntity(Entitas.IEntity entity)
        {
            base.SetEntity(entity);
            // Only spawners already in the group when this runs get the listener. Spawners created
            // later are not subscribed.
            var unitSpawnerEs = _entityLinkerComp.BtlCtx.GetGroup(BattleMatcher.BattleUnitSpawner);
            foreach (var innerEntity in unitSpawnerEs)
            {
                innerEntity.AddPositionListener(this);
            }
        }

        public void OnPosition(BattleEntity entity, System.Numerics.Vector2 value)
        {
            var pos = transform.TransformPoint(new Vector3(value.X, 0, 0));
            if (entity.battleTeam.Value == TeamType.User)
            {
                crowdLeft.transform.position = new Vector3(pos.x,crowdLeft.transform.position.y,crowdLeft.transform.position.z);
                // After the world x is matched, local x is divided by this view's x scale (a local
                // 4 with scale 2 becomes 2), and local z is set from local y times Y_TO_Z_RATE.
                crowdLeft.transform.localPosition = new Vector3(crowdLeft.transform.localPosition.x/transform.localScale.x,crowdLeft.transform.localPosition.y,crowdLeft.transform.localPosition.y*CopyY2ZPositionComp.Y_TO_Z_RATE);
            }
            else
            {
                crowdRight.transform.position = new Vector3(pos.x,crowdRight.transform.position.y,crowdRight.transform.position.z);
                crowdRight.transform.localPosition = new Vector3(crowdRight.transform.localPosition.x/transform.localScale.x,crowdRight.transform.localPosition.y,crowdRight.transform.localPosition.y*CopyY2ZPositionComp.Y_TO_Z_RATE);
            }
            
        }
    }
}
