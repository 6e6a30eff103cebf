/*
 * Keeps this object horizontally aligned with the battle camera while holding it at the battle's
 * spawn center height. SetCamera picks the idle-battle camera for the IdleBattle and TestBattle
 * names and the entry-battle camera otherwise; until it runs, Update does nothing.
 */
using UnityEngine;
using Views.Config;

namespace Views.Components
{
    public class CameraCenterXPosFollowComp : MonoBehaviour
    {
        private Camera _camera;
        private float _yPos;
        
        public void SetCamera(string battleName)
        {
            var battleRoot = FF.GameInst.BattleRoot;
            _camera = battleName == "IdleBattle" || battleName == "TestBattle"
                ? battleRoot.GetIdleBattleCamera()
                : battleRoot.GetEntryBattleCamera();
            _yPos = BattlePositionSO.GetStaticForBattleName(battleName).SpawnCenterY;
        }
        
        private void OnDestroy()
        {
            _camera = null;
        }
        
        private void Update()
        {
            if (_camera == null)
            {
                return;
            }
            
            Vector3 camLocalPosition = _camera.transform.localPosition;
            transform.localPosition = new Vector3(
                    camLocalPosition.x,
                    _yPos,
                    transform.localPosition.z);
        }
    }
}
