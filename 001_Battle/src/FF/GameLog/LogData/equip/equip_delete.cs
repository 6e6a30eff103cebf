/*
 * Builds the deletion record from one equip_data snapshot of the gear entity, then copies rsn and
 * add_rsn from the change's log data.
 */
namespace FF.GameLog.LogData.equip {
/// <summary>
/// Log record for deleting a gear item.
/// </summary>
[System.Serializable]
public class equip_delete : BaseParam<equip_delete.Data>
{
    public equip_delete (WorldEntity equipE, Res.WIChange.LogData logData)
    {
        data.equip_data.Add(Util.CommonKeyDataUtil.GetEquipData(equipE));
        data.rsn = logData.rsn;
        data.add_rsn = logData.add_rsn;
    }


    [System.Serializable]
    public class Data : EquipData
    {
        public string add_rsn = default;
    }
}
}
