/*
 * Keeps at most one BaseToggle selected. Toggles register themselves in Awake, and when one
 * becomes selected every other registered toggle is sent Deselected through its SetToggleState.
 */
using System.Collections.Generic;
using UI.BaseAnimationToggleComponents;
using UnityEngine;

namespace UI.ButtonComponents
{
    [DisallowMultipleComponent]
    public class BaseToggleGroup : MonoBehaviour
    {
        private List<BaseToggle> _toggles = new List<BaseToggle>();

        /// <summary>
        /// 토글은 1개만 페널이 활성화되어 있어야 한다
        /// </summary>
        /// <param name="toggle"></param>
        public void NotifyToggleSelected(BaseToggle toggle)
        {
            for (int i = 0; i < _toggles.Count; i++)
            {
                if (_toggles[i] == toggle) // 불필요한 실행
                    continue;

                // SetToggleState returns early for toggles that are already deselected, so only
                // the toggle that was selected fires its event.
                _toggles[i].SetToggleState(ToggleState.Deselected);
            }
        }

        public void RegisterToggle(BaseToggle toggle)
        {
            _toggles.Add(toggle);
        }
        
        public bool IsSelectedToggleExists()
        {
            // Counts the calling toggle too, so a toggle that is already selected finds itself.
            return _toggles.Find(x => x.ToggleState == ToggleState.Selected) != null;
        }
    }
}
