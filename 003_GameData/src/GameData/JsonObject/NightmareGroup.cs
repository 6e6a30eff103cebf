/*
 * Nightmare group row whose Customize turns stored IDs into objects. The region name becomes a
 * Region, or NULL_VAL when it does not parse. Room IDs become Rooms in list order, and room effect
 * group IDs become RoomEffGroups plus one flat Effects list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using GameEnums;

namespace GameData.JsonObject {
[Serializable]
public class NightmareGroup : BaseWithStringID {
    [SerializeField]
    protected string region;
    [NonSerialized]
    private GameEnums.Region _region;
    
    public GameEnums.Region Region {
        get {
            return _region;
        }
    }

    [SerializeField]
    protected List<string> roomIDs;
    [NonSerialized]
    private List<Room> _rooms;

    public List<Room> Rooms {
        get {
            return _rooms;
        }
    }

    public Room GetRoom(int roomNo) {
        // roomNo is 1-based, so room 1 is the first entry of Rooms.
        return Rooms[roomNo - 1];
    }

    [SerializeField]
    protected List<string> roomEffGroupID;

    [NonSerialized]
    public List<RoomEffGroup> RoomEffGroups;

    [NonSerialized]
    public List<PassiveEffect> Effects;

    public string curseIconImageID;
    public string curseNameTextID;
    public string family;

    public override void Customize(IGameData gameData) {
        base.Customize(gameData);

        if( !Enum.TryParse(region, out GameEnums.Region _tempRegion) )
            _tempRegion = GameEnums.Region.NULL_VAL;
        this._region = _tempRegion;

        _rooms = new List<Room>();
        roomIDs.ForEach(e => Rooms.Add(gameData.Get<Room>(e)));

        RoomEffGroups = new List<RoomEffGroup>();
        Effects = new List<PassiveEffect>();
        // Effects keep the group order, and within each group the order of its effectIDs.
        roomEffGroupID.Select(gameData.Get<RoomEffGroup>).ToList().ForEach(rec => {
            RoomEffGroups.Add(rec);
            Effects.AddRange(rec.effectIDs.Select(gameData.GetPE));
        });
    }
}
}
