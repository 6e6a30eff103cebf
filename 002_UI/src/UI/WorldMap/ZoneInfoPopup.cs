/*
 * Popup describing one field zone: its area and stage number, the party's power against the zone's
 * recommended power, and a preview of a unit from the shared world unit view. Init must run before
 * the enter button is clicked, because it resets EnterZoneEvent so that the event can be raised.
 * Enabling and disabling the popup hooks up and releases the unit view render texture and plays
 * open and close sounds.
 */
using System;
using Controllers;
using Events;
using GameData;
using GameData.JsonObject;
using UI.UnitViewWorld;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.WorldMap
{
#pragma warning disable 0618
    [Obsolete]
    [DisallowMultipleComponent]
    public class ZoneInfoPopup : MonoBehaviour
    {
        int _zoneIndex;
        public LocalizedText ZoneNumberText;
        public Text PowerText;
        public Text RecommendPowerText;

        public event EventHandler<EnterZoneEventArgs> EnterZoneEvent;

        public GameObject EnterButtonPanel;
        public GameObject EnterButton;

        /// <summary>
        /// 밸류 카드에 보상 정보를 주기 위해 보상 정보 유닛이 필요함
        /// </summary>
        public ValuCardGrid ValuCardGrid;
        
        // UnitView 
        UnitViewWorld.UnitViewWorld _unitViewWorld;
        public RawImage LookUnitRTRawImage;

        public GameObject MOVE_AREA_FORTH_PHASE_HelpText;

        public void Init(int zoneIndex)
        {
            _zoneIndex = zoneIndex;
            var zone = Contexts.GameData.Get<FieldZoneV2>(zoneIndex); 
            var area = Contexts.GameData.Get<FieldArea>(zone.AreaNo); 

            ValuCardGrid.Init();
            // Find First not cleared field wave
            var partyEntity = Contexts.WorldInstService.GetUserParty();
            var partyPower = Contexts.WorldUnitHelperService.GetPartyPower(partyEntity);
            PowerText.text = partyPower.FormattedStr();
            // The recommended power is drawn in red when the party is weaker than the zone, and in
            // white otherwise.
            RecommendPowerText.text = string.Format("<color=#{0}>{1}</color>", partyPower < zone.power ? "D45B5BFF" : "FFFFFFFF", zone.power);

            string category = string.Format("{0}", area.area);
            // The zone order counts from zero, so one is added for display.
            string number = string.Format("{0}", zone.order+1);
            
            string TextKey = "FIELD_STAGE_NO";
            ZoneNumberText.SetText(TextKey, category, number);

            var lastStage = Contexts.GameData.GetFinalStageForZone(zoneIndex); 
            var fieldWave = Contexts.GameData.GetFieldWaveInfoByZoneAndWave(zoneIndex, lastStage);


            // Popup Event
            EnterZoneEvent = null;
            EnterZoneEvent += (sender, args) =>
            {
            };

            var isCurrentCharacterZone = _zoneIndex == Contexts.World.worldMainDungeonZone.Zone;
            // Entering is hidden for the zone where the main dungeon already is.
            EnterButtonPanel.SetActive(!isCurrentCharacterZone);
        }


        protected void OnEnable()
        {
            _unitViewWorld = FF.GameInst.UnitViewWorld;
            // The raw image displays what the unit view camera renders into its target texture.
            LookUnitRTRawImage.texture = _unitViewWorld.Camera.targetTexture;

            AudioController.PlaySFX("UI_POPUP");
        }

        protected void OnDisable()
        {
            // This relies on OnEnable having already fetched _unitViewWorld; passing null clears
            // the previewed unit.
            _unitViewWorld.SetUnitView(null, 1, false, false);
            AudioController.PlaySFX("UI_CLOSE");
        }

        public void OnClickEnterButton()
        {
            EnterZoneEvent(this, new EnterZoneEventArgs()
            {
                ZoneIndex = _zoneIndex,
            });

            // Unused assets are unloaded only after the subscribers have handled the entry
            // request.
            FF.GameInst.GOPC.UnloadUnusedAssets();
            PlayClickEnterButtonSfx();
        }

        private void PlayClickEnterButtonSfx()
        {
            AudioController.PlaySFX("UI_BEGIN_BATTLE");
        }
    }
}
#pragma warning restore 0618
