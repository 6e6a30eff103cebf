using System.Collections.Generic;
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
    }
}
