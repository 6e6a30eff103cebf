using Entitas;
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using FF.World;
using GameData.JsonObject;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

namespace UI.ContTest
{
    public partial class ContTestVillageGalleryRelic : MonoBehaviour
    {
        private string _relicGuid;
        public string RelicGuid => _relicGuid;

        public Text RelicName;
        public AnimationButton UndisplayButton;
        public Text RegionText;
        public Text PartText;


        private WorldEntity _worldAnyEventListenerE;


        /// <summary>
        /// Returns null before SetupRelic has run, so callers must handle a missing entity.
        /// </summary>
        private WorldEntity GetRelicEntity()
        {
            if (string.IsNullOrEmpty(_relicGuid))
                return null;

            return Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid);
        }
        
        private void Start()
        {
            _worldAnyEventListenerE = Contexts.World.CreateEntity();
        }
        
        private void OnDestroy()
        {
            _worldAnyEventListenerE?.Destroy();
            _worldAnyEventListenerE = null;
        }

        private void OnEnable()
        {
            UndisplayButton.OnClick.AddListener(OnRelicUndisplayButtonPressed);
        }

        private void OnDisable()
        {
            UndisplayButton.OnClick.RemoveListener(OnRelicUndisplayButtonPressed);
        }
        
        
        /// <summary>
        /// Binds this row to one relic once; later calls are ignored so a reused row keeps its
        /// first GUID.
        /// </summary>
        public void SetupRelic(string relicGuid)
        {
            if (!string.IsNullOrEmpty(_relicGuid))
                return;
            
            _relicGuid = relicGuid;
            // Assumes the relic entity exists for the GUID; a missing entity would throw on the
            // next line.
            WorldEntity relicE = Contexts.World.GetEntityWithWorldRelicGuid(relicGuid);
            Relic dRelic = relicE.worldGDRelic.Value;

            RelicName.text = Contexts.Meta.TextService.Get(dRelic.NameTextID);
            RegionText.text = dRelic.region_s;
            PartText.text = dRelic.part_s;
        }
    }
}
