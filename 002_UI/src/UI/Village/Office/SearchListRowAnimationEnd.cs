/*
 * Hides its own GameObject whenever AnimationEnd is called.
 */
using UnityEngine;

namespace UI.Village.Office
{
    public class SearchListRowAnimationEnd : MonoBehaviour
    {
        public void AnimationEnd()
        {
            gameObject.SetActive(false);
        }
    }   
}
