/*
 * Logs newly created gear: one equip_data snapshot of the entity plus the rsn and add_rsn carried
 * by the change's log data.
 */
namespace FF.GameLog.LogData.equip {
[System.Serializable]
public class equip_create : BaseParam<equip_create.Data>
{
    public equip_create (WorldEntity equipE, Res.WIChange.LogData logData)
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
