/*
 * Ordered list of nightmare groups. Customize resolves each group ID in list order, and GetGroup
 * takes a 1-based number, so group 1 is the first entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameData.JsonObject {
[Serializable]
public class NightmareSet : BaseWithStringID {
    [SerializeField]
    protected List<string> groups;

    [NonSerialized]
    protected List<NightmareGroup> _groups;
    public List<NightmareGroup> Groups {
        get {
            return _groups;
        }
    }

    public NightmareGroup GetGroup(int groupNo) {
        return Groups[groupNo - 1];
    }

    public override void Customize(IGameData gameData) {
        base.Customize(gameData);
        _groups = new List<NightmareGroup>();
        groups.ForEach(e => Groups.Add(gameData.Get<NightmareGroup>(e)));
    }
}
}
