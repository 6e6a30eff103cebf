/*
 * Sets a scrollbar's size, on start and on every frame, to the current zone's position within its
 * area. The area's zones are ordered by their order value to find the last one.
 */
using FF;
using GameData.JsonObject;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MainLobby_Scrollbar : MonoBehaviour
{
    public Scrollbar scrollbar_;

    // Start is called before the first frame update
    void Start()
    {
        UPScrollbarValue();
    }

    // Update is called once per frame
    void Update()
    {
        UPScrollbarValue();
    }

    void UPScrollbarValue()
    {
        var zoneNo = Contexts.World.worldMainDungeonZone.Zone;
        var dZone = Contexts.GameData.Get<FieldZoneV2>(zoneNo);
        var AreaZone = Contexts.GameData.GetList<FieldZoneV2>()
            .Where(zone => zone.AreaNo == dZone.AreaNo)
            .OrderBy(zone => zone.order)
            .ToList();

        int CurOrder = dZone.order;
        // With orders 0 to 9 and a current order of 4, `EndOrder` is 10 and the size is 0.4.
        int EndOrder = AreaZone.Last().order+1;

        scrollbar_.size = CurOrder / (float)EndOrder;
    }
}
