/*
 * Mirrors a Toggle's state. When on, it hides OnImage, shows OffImage and sinks Content by
 * ToggleDepth, then raises OnValueChanged with UserToken. Awake applies the starting state once.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ui
{
    class ToggleEx : MonoBehaviour
    {
        public Toggle Toggle;
        public GameObject OnImage;
        public GameObject OffImage;
        public GameObject Content;
        public float ToggleDepth;
        Vector3 ContentPosition;

        public object UserToken;

        public delegate void OnValueChangedEventHandler(object userToken, bool value);
        public event OnValueChangedEventHandler OnValueChanged;

        void Awake()
        {
            ContentPosition = Content.transform.localPosition;
            // The empty handler keeps OnValueChanged non-null, so the call in
            // OnValueChangedListener works even with no subscribers.
            OnValueChanged += delegate (object userToken, bool value) { };
            Toggle.onValueChanged.AddListener(OnValueChangedListener);
            // Applies the starting isOn state directly, which also raises OnValueChanged once
            // during Awake.
            OnValueChangedListener(Toggle.isOn);
        }

        public void OnValueChangedListener(bool value)
        {
            OnImage.SetActive(!value);
            OffImage.SetActive(value);
            float toggleDepth = (value) ? -ToggleDepth : 0.0f;
            Content.transform.localPosition = new Vector3(ContentPosition.x, (ContentPosition.y + toggleDepth), ContentPosition.z);
            OnValueChanged(UserToken, value);
        }
    }
}
