/*
 * Plain serializable holder for a single hash string.
 */
using System;

namespace GameData.JsonObject {
[Serializable]
public class Meta {
    public string hash;
}
}
