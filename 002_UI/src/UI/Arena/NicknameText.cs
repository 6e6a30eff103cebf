/*
 * Copies each string passed to OnSetNicknameEvent into the Text component on the same object,
 * cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Arena
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Text))]
    public class NicknameText : MonoBehaviour
    {
        Text _text;

        void Awake()
        {
            _text = GetComponent<Text>();
        }

        public void OnSetNicknameEvent(string value)
        {
            _text.text = value;
        }
    }
}
