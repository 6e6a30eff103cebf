using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UI.WorldMap
{
    /// <summary>
    /// The world map tab: the dungeon menu bar, the map that moves to a dungeon's landmark, the
    /// gate roots of the assault and clash dungeons, and one highlight per landmark.
    /// </summary>
    public class NewWorldMap : MonoBehaviour
    {
        public ExpectationMenuBar ExpectationMenuBar;
        public ExpectationMapManager ExpectationMapManager;
        public DungeonEnterTooltip DungeonEnterTooltip;
        public Transform AssaultDungeons;
        public Transform ClashDungeons;
        public List<FieldAreaFlag> FieldAreaFlags;

        /// <summary>
        /// Entry i belongs to EExpectaionType value i + 1, as the landmark list of the map manager.
        /// </summary>
        public List<GameObject> LandMarkHighlights;

        /// <summary>
        /// Moves the map to the landmark of the given dungeon type, and highlights it unless told
        /// not to.
        /// </summary>
        public void GetMoveToLandMarkObject(EExpectaionType type, bool isHighlight = true)
        {
            ExpectationMapManager.MoveToLandMark(type);
            if (isHighlight)
            {
                SetHighlight(type);
            }
        }

        public void SetHighlight(EExpectaionType type)
        {
            for (int i = 0; i < LandMarkHighlights.Count; i++)
            {
                LandMarkHighlights[i].SetActive(i == (int)type - 1);
            }
        }

        /// <summary>
        /// Brings every area flag up to the current main dungeon zone.
        /// </summary>
        public void ZoneResetting()
        {
            foreach (var flag in FieldAreaFlags)
            {
                flag.Resetting();
            }
        }

        /// <summary>
        /// Moves the map back to the dungeon landmark it opens on, with no landmark highlighted.
        /// </summary>
        public void ResettingLandMark()
        {
            ExpectationMapManager.MoveToLandMark(EExpectaionType.DUNGEON);
            SetHighlight(EExpectaionType.NONE);
        }

        /// <summary>
        /// Shows on each area flag the connected friends whose field zone lies in that area.
        /// </summary>
        public void ResettingFieldAreaFriend()
        {
            var friendUIDs = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities()
                .Where(f => f.HasFriendInfo() && f.GetFriendConnState() == GameEnums.FriendConnState.Connected)
                .Select(f => f.worldFriendUIDKey.Value)
                .ToList();
            foreach (var flag in FieldAreaFlags)
            {
                flag.InitializeFriend(friendUIDs.Where(uid => Contexts.World.GetSocialUserEntity(uid).SocialFieldZone.AreaNo == flag.AreaIndex).ToList(), false);
            }
        }
    }
}
