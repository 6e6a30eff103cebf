/*
 * A localized text element that can change its text key and destroy its own GameObject when told
 * its animation has finished.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LocalizedText))]
    public class AlarmText : MonoBehaviour
    {
        private LocalizedText _text;

        void Awake()
        {
            // RequireComponent ensures a LocalizedText exists here, so the cached reference is set
            // before SetText is used.
            _text = GetComponent<LocalizedText>();
        }

        public void OnAnimationFinished()
        {
            Destroy(gameObject);
        }

        public void SetText(string textID)
        {
            _text.SetText(textID);
        }
    }
}
