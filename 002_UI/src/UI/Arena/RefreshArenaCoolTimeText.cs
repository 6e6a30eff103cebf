/*
 * Displays the time left until a free opponent refresh. The end of the cooldown is the arena last
 * match time plus ARENA_REFRESH_COOL_SECS, and it is compared with Contexts.Start.startGameTime
 * each frame and on every last-match-time change. The object stays active while time remains and
 * deactivates itself afterwards. Update does not run while inactive, so only the listener callback
 * can show it again.
 */
using GameData.JsonObject;
using UI.EntryBattleTab.Arena;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using FENVOLIA.Backend;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;

namespace UI.Arena
{
    [RequireComponent(typeof(LocalizedText))]
    public class RefreshArenaCoolTimeText : MonoBehaviour, IWorldArenaLastMatchTimeListener
    {
        int _refreshCoolTime;
        WorldEntity _arenaEntity;
        double _lastMatchTime;

        LocalizedText _text;

        void Awake()
        {
            // GetSingleEntity expects exactly one entity carrying the last match time.
            _arenaEntity = Contexts.World.GetGroup(WorldMatcher.WorldArenaLastMatchTime).GetSingleEntity();
            _arenaEntity.AddWorldArenaLastMatchTimeListener(this);

            _lastMatchTime = _arenaEntity.worldArenaLastMatchTime.Value;
            _refreshCoolTime = Contexts.Meta.GD.Get<GameData.JsonObject.Constant>("ARENA_REFRESH_COOL_SECS").GetValue<int>();
            _text = GetComponent<LocalizedText>();
            
            UpdateText();
        }

        void OnDestroy()
        {
            // Unregisters so the arena entity does not call back into a destroyed component.
            if (_arenaEntity != null) _arenaEntity.RemoveWorldArenaLastMatchTimeListener(this, true);
        }

        public void OnWorldArenaLastMatchTime(WorldEntity entity, double Value)
        {
            _lastMatchTime = Value;
            UpdateText();
        }

        void UpdateText()
        {
            double startTime = Contexts.Start.startGameTime.Value;
            // Example: last 1000, cooldown 300, now 1200 gives 100 seconds shown. At 1300 it still
            // shows, since the comparison is >=, and at 1301 the object hides.
            var diffTime = (_lastMatchTime + _refreshCoolTime) - startTime;
            if (_lastMatchTime + _refreshCoolTime >= startTime)
            {
                if (!this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(true);
                }
                var remainTimeText = Utilities.TextFormatter.FormatTimeString(diffTime, Utilities.TextFormatter.TimeFormat.MIN_DEC);
                _text.SetText("ARENA_REMAIN_TIME_TO_REFRESH", remainTimeText);
            }
            else
            {
                if (this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(false);
                }
            }
        }

        void Update()
        {
            UpdateText();
        }
    }
}
