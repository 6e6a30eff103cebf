/*
 * MonoBehaviour that is registered with the world listener entity from Start until OnDestroy and
 * receives server responses of any command. It reacts only to field/finishBattle. If the world
 * reports a startable ShopCRM whose mission has a condition, it asks the world to start that CRM
 * by its id.
 */
using FF.Res;
using GameData.JsonObject;
using UnityEngine;

namespace FF
{
    public class ShopCRMUpdater : MonoBehaviour, IWorldProxyAnyServerRespListener
    {
        // Start is called before the first frame update
       public void Start()
       {
           Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
       }
       
       private void OnDestroy()
       {
           Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this, true);
       }
       
       public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FuncResBase resp)
       {
           if (apiCmd != "field/finishBattle")
               return;
           
           ShopCRM dShopCRM = Contexts.World.GetShopCRMStartable();
           if (null == dShopCRM) return;

           if (null == dShopCRM.Mission.cond) return;

           Contexts.World.CallStartCRM(dShopCRM.id, res =>
           {
               double st = Contexts.Start.startGameTime.Value;
               double dbExpireTime = Contexts.World.GetShopCRMExpireTime(dShopCRM.id);
           });
       } 
    }
}
