/*
 * Shows a unit's combat stats and keeps them current. The stats live on a separate UI stat entity,
 * found through the unit entity's worldUnitUIStatRef dictionary keyed by the party id. When the
 * WorldEntityHolder replaces its entity, the panel unsubscribes from the old stat entity,
 * subscribes to the new one and fills every row. After that, each listener callback rewrites only
 * its own row.
 */
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using GameEnums;
using Utilities;
using CodeStage.AntiCheat.ObscuredTypes;
using Text = UnityEngine.UI.Text;

namespace UI.Unit
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(WorldEntityHolder))]
    public class StatPanel : MonoBehaviour,
        IWorldUIStatAtkDelayListener,
        IWorldUIStatAtkRangeListener,
        IWorldUIStatCriDmgListener,
        IWorldUIStatCriRateListener,
        IWorldUIStatHPListener,
        IWorldUIStatMoveSpeedListener
    {
        // 외부 주입
        public string PartyID
        {
            // Set this before the holder gets an entity: the same key picks the stat entity to
            // subscribe to and, on the next replace, the one to unsubscribe from.
            set
            {
                _partyID = value;
            }
        }
        private string _partyID = PartyType.Default.ToString();

        // Cached
        private Meta.IUnityAssetService _assetService;
        private WorldEntityHolder _worldEntityHolder;

        private GameObject _atkText;
        private GameObject _atkDelayText;
        private GameObject _atkRangeText;
        private GameObject _criDmgText;
        private GameObject _criRateText;
        private GameObject _defText;
        private GameObject _dodgeText;
        private GameObject _hpText;
        private GameObject _moveSpeedText;
        private GameObject _resistText;

        /// <summary>
        /// Scale factor from the POSITION_RATE constant, applied to attack range and move speed
        /// before they are rounded.
        /// </summary>
        private float _positionRate;

        private void Awake()
        {
            _assetService = Contexts.Meta.AssetService;
            _worldEntityHolder = GetComponent<WorldEntityHolder>();
            // Children are found by name once here; rows whose object or Text component is missing
            // are skipped by TrySetText.
            _worldEntityHolder.OnEntityReplace += OnEntitySet;

            _atkText = gameObject.FindDeepChild("AtkText");
            _atkDelayText = gameObject.FindDeepChild("AtkDelayText");
            _atkRangeText = gameObject.FindDeepChild("AtkRangeText");
            _criDmgText = gameObject.FindDeepChild("CriDmgText");
            _criRateText = gameObject.FindDeepChild("CriRateText");
            _defText = gameObject.FindDeepChild("DefText");
            _dodgeText = gameObject.FindDeepChild("DodgeText");
            _hpText = gameObject.FindDeepChild("HPText");
            _moveSpeedText = gameObject.FindDeepChild("MoveSpeedText");
            _resistText = gameObject.FindDeepChild("ResistText");
        }

        public void OnEntitySet(WorldEntity prevEntity)
        {
            if (prevEntity != null)
            {
                // Uses the previous unit entity's own stat reference to find the stat entity it
                // was listening to.
                var w = Contexts.World.GetEntityWithId(prevEntity.worldUnitUIStatRef.Dict[_partyID]);
                w.RemoveWorldUIStatAtkDelayListener(this);
                w.RemoveWorldUIStatAtkRangeListener(this);
                w.RemoveWorldUIStatCriDmgListener(this);
                w.RemoveWorldUIStatCriRateListener(this);
                w.RemoveWorldUIStatHPListener(this);
                w.RemoveWorldUIStatMoveSpeedListener(this);
            }

            WorldEntity entity = _worldEntityHolder.Entity;
            if (entity == null)
            {
                // With no entity, nothing is subscribed and the rows keep their last text.
                return;
            }

            _positionRate = Contexts.GameData.Get<Constant>("POSITION_RATE").GetValue<float>();
            int statId = entity.worldUnitUIStatRef.Dict[_partyID];
            var s = Contexts.World.GetEntityWithId(statId);
            
            s.AddWorldUIStatAtkDelayListener(this);
            s.AddWorldUIStatAtkRangeListener(this);
            s.AddWorldUIStatCriDmgListener(this);
            s.AddWorldUIStatCriRateListener(this);
            s.AddWorldUIStatHPListener(this);
            s.AddWorldUIStatMoveSpeedListener(this);

            // Range and move speed are multiplied by the rate and rounded to an integer. For
            // example, 1.5 times a rate of 2 gives 3, so the "0.#" format shows no decimals here.
            TrySetText(_atkRangeText, Mathf.RoundToInt(s.worldUIStatAtkRange.Value * _positionRate).ToString("0.#"));
            TrySetText(_criDmgText, s.worldUIStatCriDmg.Value.ToString("0.#") + "%");
            TrySetText(_criRateText, s.worldUIStatCriRate.Value.ToString("0.#") + "%");
            TrySetText(_hpText, Mathf.FloorToInt(s.worldUIStatHP.Value).FormattedStr());
            TrySetText(_moveSpeedText, Mathf.RoundToInt(s.worldUIStatMoveSpeed.Value * _positionRate).ToString("0.#"));
            // Attack delay is shown as its reciprocal with two decimals; a delay of 0.5 shows
            // "2.00".
            TrySetText(_atkDelayText, Contexts.Meta.TextService.Get("STAT_TYPE_ADLY_VALUE", (1f / s.worldUIStatAtkDelay.Value).ToString("0.00") ?? ""));
        }

        #region UI Events
        public void OnWorldUIStatAtkDelay(WorldEntity entity, ObscuredFloat Value)
        {
            // The callback arguments are ignored, and the value is read again from the stat entity
            // for the current party id.
            WorldEntity e = GetUIStatEntity();
            TrySetText(_atkDelayText, Contexts.Meta.TextService.Get("STAT_TYPE_ADLY_VALUE", (1f / e.worldUIStatAtkDelay.Value).ToString("0.00") ?? ""));
        }

        public void OnWorldUIStatAtkRange(WorldEntity entity, ObscuredFloat Value)
        {
            WorldEntity e = GetUIStatEntity();
            TrySetText(_atkRangeText, Mathf.RoundToInt(e.worldUIStatAtkRange.Value * _positionRate).ToString("0.#"));
        }

        public void OnWorldUIStatCriDmg(WorldEntity entity, ObscuredFloat Value)
        {
            WorldEntity e = GetUIStatEntity();
            TrySetText(_criDmgText, e.worldUIStatCriDmg.Value.ToString("0.#") + "%");
        }

        public void OnWorldUIStatCriRate(WorldEntity entity, ObscuredFloat Value)
        {
            WorldEntity e = GetUIStatEntity();
            TrySetText(_criRateText, e.worldUIStatCriRate.Value.ToString("0.#") + "%");
        }

        public void OnWorldUIStatHP(WorldEntity entity, ObscuredFloat Value)
        {
            WorldEntity e = GetUIStatEntity();
            // The cast truncates toward zero, which matches FloorToInt in OnEntitySet for
            // non-negative HP.
            TrySetText(_hpText, ((int)(float)e.worldUIStatHP.Value).FormattedStr());
        }

        public void OnWorldUIStatMoveSpeed(WorldEntity entity, ObscuredFloat Value)
        {
            WorldEntity e = GetUIStatEntity();
            TrySetText(_moveSpeedText, Mathf.RoundToInt(e.worldUIStatMoveSpeed.Value * _positionRate).ToString("0.#"));
        }

        #endregion

        private WorldEntity GetUIStatEntity()
        {
            return Contexts.World.GetEntityWithId(_worldEntityHolder.Entity.worldUnitUIStatRef.Dict[_partyID]);
        }

        private void TrySetText(GameObject go, string value)
        {
            if (go == null)
            {
                return;
            }

            Text goText = go.GetComponent<Text>();
            if (goText == null)
            {
                return;
            }

            goText.text = value;
        }
    }
}
