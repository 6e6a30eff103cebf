/*
 * Shows one icon for a list of room effect groups, with its image taken from the first group.
 * Clicking it opens a text tooltip listing the effects of every group. Init must run before
 * OnEnable can reapply the stored state. The pooled image is returned to the pool when the icon is
 * destroyed.
 */
using System.Collections.Generic;
using FF;
using GameData.JsonObject;
using UI.Asset;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.NightmareDungeon
{
    public class NightmareEffectIcon : MonoBehaviour, INightmareEffectIcon
    {
        /// <summary>
        /// This field is only set by Init, so OnPointerClickEvent relies on Init having run first.
        /// </summary>
        private List<RoomEffGroup> _groups;
        [SerializeField] private NightmareEffectIconState _state;
        public GameObject IconImageSlot;
        private ObjectFromSPA Image;

        private bool _initialized;
        private int _stage;

        public void Init(List<RoomEffGroup> groups, int stage)
        {
            _groups = groups;
            _stage = stage;

            // Only groups[0] supplies the image, so an empty list throws here; the image is
            // parented under IconImageSlot.
            this.Image = SPAPool.GetUI("ui_nightmare", "Prefabs/" + groups[0].iconImageID, IconImageSlot.transform);
            Image.gameObject.SetActive(true);

            _initialized = true;
        }

        private void OnEnable()
        {
            // Before Init there are no groups or image yet, so the serialized state is left alone
            // until Init runs.
            if (!_initialized)
            {
                return;
            }

            SetState(_state);
        }

        private void OnDestroy()
        {
            SPAPool.Return(ref Image);
        }

        public void SetState(NightmareEffectIconState state)
        {
            _state = state;
            // The object is activated for every state; the switch adds nothing more per state.
            this.gameObject.SetActive(true);

            switch (_state)
            {
                case NightmareEffectIconState.Normal:
                    break;

                case NightmareEffectIconState.PlayingUnlockAnimation:
                    break;

                case NightmareEffectIconState.Locked:
                    break;
            }
        }

        public void OnPointerClickEvent(PointerEventData eventData)
        {
            // The title comes from the first group's name text only, even when several groups are
            // passed.
            var title = $"{Contexts.Meta.TextService.Get(_groups[0].nameTextID)}\n";
            var content = string.Empty;
            foreach (var group in _groups)
            {
                for (var i = 0; i < group.Effects.Count; i++)
                {
                    var effect = group.Effects[i];
                    content += effect.GetEffectTextFull();
                    // A newline separates effects inside one group only, so a group's last effect
                    // runs straight into the next group's first effect.
                    content += i < group.Effects.Count - 1 ? "\n" : string.Empty;
                }
            }

            UIOpener.OpenTextTooltip(eventData.position, title, content);
        }
    }
}
