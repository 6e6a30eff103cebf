namespace CALTAVIA.GameLog.LogData.commonKeyData {
[System.Serializable]
public class guild_data {
}
}
