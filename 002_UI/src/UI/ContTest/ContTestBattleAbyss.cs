/*
 * Lists the levels of one abyss. Init keeps the RoomLevel entries within a level range, and
 * FixedUpdate instantiates one AbyssLevel row per fixed step until that list is empty.
 */
using System.Collections.Generic;
using GameData;

namespace UI.ContTest
{
    public class ContTestBattleAbyss : ContTestWindowBase
    {
        private int _abyssNo;
        public UnityEngine.GameObject LevelRows;
        private List<GameData.JsonObject.RoomLevel> _roomLevelsToPopulate;

        public void Init(int abyssNo, int levelStart, int levelEnd)
        {
            _abyssNo = abyssNo;
            List<GameData.JsonObject.RoomLevel> roomLevels = Contexts.GameData.Get<GameData.JsonObject.RoomAbyss>(_abyssNo).RoomLevels;
            // Both bounds are inclusive: levelStart 3 and levelEnd 5 keep levels 3, 4 and 5, which
            // appear as three rows over three FixedUpdate calls.
            _roomLevelsToPopulate =
                roomLevels.FindAll(e => e.level >= levelStart && e.level <= levelEnd);
        }

        private void FixedUpdate()
        {
            if (_roomLevelsToPopulate != null && _roomLevelsToPopulate.Count > 0)
            {
                GameData.JsonObject.RoomLevel e = _roomLevelsToPopulate[0];
                _roomLevelsToPopulate.RemoveAt(0);
                Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Battle/AbyssLevel")
                    .CreateInst(LevelRows.transform, false)
                    .GetComponent<ContTestBattleAbyssLevel>()
                    .InitAbyssLevel(_abyssNo, e);
            }
        }
    }
}
