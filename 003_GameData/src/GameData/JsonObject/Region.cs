/*
 * Builds a region's text key from its id and resolves its display name through that key.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace GameData.JsonObject
{
    [Serializable]
    public class Region : BaseWithStringID
    {
        public string TextID => $"UNIT_REGION_{id}";

        public string NameText => GameData.GetTextResolve(TextID);
    }
}
