using GameData.JsonObject;
using FENVOLIA.Backend;
using UI.EntryBattleTab;
using UI.EntryBattleTab.Arena;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Debug = UnityEngine.Debug;

namespace UI.Arena
{
    /// <summary>
    /// Switches the refresh button's animator between the free and paid states as the cooldown runs
    /// out.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Animator))]
    public class RefreshArenaOpponentsButton : MonoBehaviour, IWorldArenaLastMatchTimeListener
    {
        double _lastMatchTime;
        Animator _aniamtor;
        int _refreshCoolTime;
        WorldEntity _arenaEntity;
        Text _cost;
        bool _isFree;

        public void OnWorldArenaLastMatchTime(WorldEntity entity, double Value)
        {
            _lastMatchTime = Value;
            UpdateButtonState();
        }

        void Awake()
        {
            _cost = gameObject.FindDeepChild("Text_dia").
                GetComponent<Text>();
            // Shows the diamond cost as it is written in the game data, without parsing it.
            _cost.text =
                Contexts.Meta.GD.Get<GameData.JsonObject.Constant>(
                    "ARENA_REFRESH_COST_DIAMOND").value_s;

            _arenaEntity = Contexts.World.GetGroup(WorldMatcher.WorldArenaLastMatchTime).GetSingleEntity();
            _arenaEntity.AddWorldArenaLastMatchTimeListener(this);

            _lastMatchTime = _arenaEntity.worldArenaLastMatchTime.Value;
            _aniamtor = GetComponent<Animator>();
            _refreshCoolTime = Contexts.Meta.GD.Get<GameData.JsonObject.Constant>("ARENA_REFRESH_COOL_SECS").GetValue<int>();
            _isFree = IsFree();
            UpdateButtonState();
        }

        void OnDestroy()
        {
            if (_arenaEntity != null) _arenaEntity.RemoveWorldArenaLastMatchTimeListener(this, true);
        }

        void UpdateButtonState()
        {
            if (IsFree())
            {
                _aniamtor.SetTrigger("Free");
            }
            else
            {
                _aniamtor.SetTrigger("Pay");
            }
        }

        public bool IsFree()
        {
            // Free once the cooldown has fully passed, counting an exact match as free. The
            // cooldown text uses >= on the same sum, so at the boundary both show.
            return (_lastMatchTime + _refreshCoolTime) <= Contexts.Start.startGameTime.Value;
        }

        void Update()
        {
            var isFreeNow = IsFree();
            // The trigger is only set when the state changes, not on every frame.
            if (_isFree == isFreeNow) return;
            _isFree = isFreeNow;
            UpdateButtonState();
        }
    }
}
