/*
 * Data row holding only an unlockID string.
 */
using System;

namespace GameData.JsonObject {
[Serializable]
public class MeaningfulUnlock : Base {
    public string unlockID;
}
}
