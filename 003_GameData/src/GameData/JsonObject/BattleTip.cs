/*
 * Battle tip row with display order, text ID and an unlock ID.
 */
using System;

namespace GameData.JsonObject
{
    [Serializable]
    public class BattleTip : Base
    {
        public int orderNumber;
        public string textID;
        public string unlockID;
    }
}
