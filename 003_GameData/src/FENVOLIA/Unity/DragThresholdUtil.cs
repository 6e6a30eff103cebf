/*
 * Raises the EventSystem drag threshold in proportion to screen density, treating 160 dpi as the
 * base.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVOLIA.Unity
{
  public class DragThresholdUtil : MonoBehaviour
  {
    public EventSystem EventSystem;

    private void Start()
    {
      // https://developer.android.com/reference/android/view/ViewConfiguration.html#getScaledTouchSlop()
      // 인치당 160 debug-pixels 를 기준으로 삼는다.
      int oldThreshold = EventSystem.pixelDragThreshold;
      // A threshold of 10 at 480 dpi becomes 30. At 120 dpi it would be 7, so Max keeps 10.
      // Screen.dpi is 0 when unknown, and the threshold then stays unchanged.
      EventSystem.pixelDragThreshold = Mathf.Max(oldThreshold, (int) (oldThreshold * Screen.dpi / 160f));
    }
  }
}
