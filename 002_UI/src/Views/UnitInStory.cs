/*
 * Lets story code show or hide a unit's chat icon by toggling its active state.
 */
using UnityEngine;

namespace Views
{
    [DisallowMultipleComponent]
    public class UnitInStory : MonoBehaviour
    {
        public GameObject ChatIcon;

        public void SetChatIcon(bool show)
        {
            ChatIcon.SetActive(show);
        }
    }
}
