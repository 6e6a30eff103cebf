/*
 * Serializable log entry with no fields and only the default constructor.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class guild_data {
}
}
