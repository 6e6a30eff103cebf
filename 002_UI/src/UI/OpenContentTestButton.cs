/*
 * Test-build control that destroys its own GameObject in Start outside test builds. Every third
 * click advances the global touch effect. The press count resets after that third click, or when
 * the left mouse button is held outside an active TouchPanel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class OpenContentTestButton : MonoBehaviour
    {
        int _contTestPressCount;
        public GameObject TouchPanel;

        public void Start()
        {
            if (Build.IsTestBuild)
                return;
            Destroy(gameObject);
        }

        public void OnPointerClick(BaseEventData eventData)
        {
            // Example: clicks one and two raise the count to 1 and 2 and return. Click three sees
            // 2, resets the count to 0 and switches the effect.
            if (_contTestPressCount < 2)
            {
                _contTestPressCount++;
                return;
            }

            _contTestPressCount = 0;

            // The effect switch is skipped when no GlobalTouch is set, but the count is still
            // reset.
            if (UIBattle.Instance.GlobalTouch)
            {
                UIBattle.Instance.GlobalTouch.SetNextEffect();
            }
        }

        public void Update()
        {
            if (_contTestPressCount > 0
                && Input.GetMouseButton(0)
                && TouchPanel.activeSelf
                && !RectTransformUtility.RectangleContainsScreenPoint(TouchPanel.GetComponent<RectTransform>(), Input.mousePosition)
                )
            {
                _contTestPressCount = 0;
            }
        }
    }
}
