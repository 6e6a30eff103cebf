/*
 * Shows the current main dungeon zone as area name, area number and zone order, plus a wave text,
 * and hides its canvas while the zone is below 1. The zone listener is registered while enabled,
 * so zone changes refresh both the text and the canvas.
 */
using Meta;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UpperPanel
{
    public class MainBattleStagePanel : MonoBehaviour, IWorldMainDungeonAnyZoneListener
    {
        private int _curZone;
        private int _curStage;

        public LocalizedText ZoneText;
        public Text StageText;
        public Canvas Canvas;

        private void Start()
        {
            _curZone = Contexts.World.worldMainDungeonZone.Zone;
            _curStage = 1;
            SetStage(_curZone);
            UpdateCanvas();
        }

        private void UpdateCanvas()
        {
            Canvas.enabled = Contexts.World.worldMainDungeonZone.Zone >= 1;
        }

        private void OnEnable()
        {
            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);

            // _curStage is 0 until Start sets it, so the first OnEnable, which runs before Start,
            // skips this. Later enables refresh the text.
            if (_curStage != 0)
            {
                SetStage(Contexts.World.worldMainDungeonZone.Zone);
            }
        }

        private void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);
        }

        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            SetStage(zone);
            UpdateCanvas();
        }

        private void SetStage(int zone)
        {
            _curZone = zone;
            _curStage = 1;
            if (zone < 1)
            {
                return;
            }
            var areaDatas = Contexts.Meta.GD.GetList<GameData.JsonObject.FieldStage>(zone);
            // The zone's last FieldStage entry supplies the total shown as the wave denominator.
            // With a last stage of 5 and _curStage at 1, the text gets "1/5".
            var areaStgData = areaDatas[areaDatas.Count - 1];
            // The zone data is read from the world's current zone rather than from the zone
            // argument.
            var zoneData = Contexts.GameData.Get<GameData.JsonObject.FieldZoneV2>(Contexts.World.worldMainDungeonZone.Zone);
            var gdAreaNo = zoneData.AreaNo;
            var gdArea = Contexts.GameData.Get<GameData.JsonObject.FieldArea>(gdAreaNo);

            if (gdArea == null)
            {
                // A zone whose area is missing from game data hides the whole panel object, not
                // just its canvas.
                gameObject.SetActive(false);
                return;
            }

            // order is zero-based. Area 3 with order 0 reads "<Name> 3-1".
            ZoneText.SetText(string.Format("<{0}> {1}-{2}", gdArea.NameText, gdAreaNo, zoneData.order + 1));
            StageText.text = Contexts.Meta.TextService.Get("BATTLE_WAVE_TEXT", string.Format("{0}/{1}", _curStage, areaStgData.stage));
        }

        public void OnWorldMainDungeonAnyStageConfig(WorldEntity entity)
        {
            UpdateCanvas();
        }



        /// <summary>
        /// Example with a final stage of 10: stage 10 shows the MAINBTL_FINAL_STAGE text, stage 7
        /// shows "7", and stage 0 or 11 shows nothing.
        /// </summary>
        private void SetStageText(LocalizedText text, int stage)
        {
            int finalStage = Contexts.GameData.GetFinalStageForZone(_curZone);
            string textStr = stage.ToString();
            if (stage <= 0)
            {
                textStr = "";
            }
            else if (stage == finalStage)
            {
                textStr = Contexts.Meta.TextService.Get("MAINBTL_FINAL_STAGE");
            }
            else if (stage >= finalStage)
            {
                textStr = "";
            }

            text.SetText(textStr);
        }
    }
}
