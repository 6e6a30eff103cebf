/*
 * Message sender type with an icon prefab name. Text resolves the stored text key through GameData
 * on every read.
 */
using UnityEngine;
using System;

namespace GameData.JsonObject {
[Serializable]
public class MessageFromType : BaseGenWithStringID<MessageFromType> {
    [SerializeField]
    public string text;
    public string Text {
        get {
            return this.GameData.GetTextResolve(text);
        }
    }
    public string iconPrefabName;
}
}
