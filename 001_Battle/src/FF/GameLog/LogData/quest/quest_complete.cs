/*
 * Logs a completed quest by passing its Asmt definition to SetQuest.
 */
namespace FF.GameLog.LogData.quest {
[System.Serializable]
public class quest_complete : BaseParam<QuestData>
{
    public quest_complete(GameData.JsonObject.Asmt asmt)
    {
        data.SetQuest(asmt);
    }
}
}
