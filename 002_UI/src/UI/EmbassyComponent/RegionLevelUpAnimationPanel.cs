/*
 * Plays pooled level-up effects under this transform. Each effect returns to the pool when its
 * animation finishes, or all of them return at once through CleanUp.
 */
using System.Collections.Generic;
using UI.Asset;
using UnityEngine;
using UnityEngine.Events;

namespace UI.EmbassyComponent
{
    public class RegionLevelUpAnimationPanel : MonoBehaviour
    {
        private List<ObjectFromSPA> _animations = new List<ObjectFromSPA>();
        
        public void PlayAnimation()
        {
            var spaObj = SPAPool.GetUI("ui_villageembassy", "FX_EmbassyRegionLvup", transform);
            _animations.Add(spaObj);

            spaObj.gameObject.SetActive(true); 
            var listener = spaObj.GetComponent<AnimationFinishedEventListener>();
            // Declared as null first so the lambda can refer to itself and unsubscribe after its
            // one run.
            UnityAction onFinished = null;
            onFinished = () =>
            {
                listener.AnimationFinisehdEvent.RemoveListener(onFinished);  
                _animations.Remove(spaObj);
                SPAPool.Return(ref spaObj);
            };
            listener.AnimationFinisehdEvent.AddListener(onFinished);
        }

        public void CleanUp()
        {
            if (_animations.Count > 0)
            {
                // Walks backward so RemoveAt does not shift entries still to be visited. Listeners
                // are removed first so a pending finish callback cannot return the same object
                // again.
                for (var i = _animations.Count - 1; i >= 0; i--)
                {
                    var animation = _animations[i];
                    animation.GetComponent<AnimationFinishedEventListener>().AnimationFinisehdEvent.RemoveAllListeners();
                    SPAPool.Return(ref animation);
                    _animations.RemoveAt(i);
                }
            }
        }
    }
}
