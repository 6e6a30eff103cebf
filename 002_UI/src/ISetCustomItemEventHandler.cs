/*
 * Unity event handler that receives a ShopPrd to set as the new shop product.
 */
using GameData.JsonObject;
using UnityEngine.EventSystems;

public interface ISetCustomItemEventHandler : IEventSystemHandler
{
    void SetNewShopPrd(ShopPrd shopPrd);
}
