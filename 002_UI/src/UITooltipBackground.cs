/*
 * Raises ClickedEvent when a touch begins inside this object's rect, polling raw touch input each
 * frame instead of using UI events.
 */
using UI.Tooltip;
using UnityEngine;
using UnityEngine.Events;

public class UITooltipBackground : MonoBehaviour
{
    private RectTransform m_kBackgroundTransform;
    public UnityEvent ClickedEvent;

    // Use this for initialization
    private void Start()
    {
        m_kBackgroundTransform = gameObject.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    private void Update()
    {
        for (int i = 0; i < UnityEngine.Input.touchCount; ++i)
        {
            if (UnityEngine.Input.touches[i].phase == TouchPhase.Began)
            {
                // Converts the touch point into the rect's local space so Rect.Contains can test
                // it.
                Vector2 v = m_kBackgroundTransform.InverseTransformPoint(UnityEngine.Input.touches[i].position);

                if (m_kBackgroundTransform.rect.Contains(v))
                {
                    ClickedEvent.Invoke();
                }
            }
        }
    }
}
