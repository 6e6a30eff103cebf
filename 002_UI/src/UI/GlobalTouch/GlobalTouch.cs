/*
 * Plays a touch feedback effect wherever the screen is touched or clicked, using one effect object
 * from a list that SetNextEffect cycles through. Start hides every effect. After that, each new
 * touch or left mouse press moves the selected object to the pointer position, activates it and
 * restarts all of its child particle systems from time zero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.GlobalTouch
{
    public class GlobalTouch : MonoBehaviour
    {
        public List<GameObject> TouchEffects;
        
        private int _selEffIdx;

        public void SetNextEffect()
        {
            if (TouchEffects.Count == 0)
                return;

            _selEffIdx++;
            // The index wraps around: with three effects, index 2 becomes 3 % 3 = 0.
            _selEffIdx %= TouchEffects.Count;
        }
        
        void Awake()
        {
        }

        void Start()
        {
            // disable all effect
            foreach (var eachEff in TouchEffects)
            {
                if(eachEff)
                    eachEff.SetActive(false);
            }
        }

        void Update()
        {
            //for mobile
            for (var i = 0; i < Input.touchCount; ++i)
            {
                // Only touches that began this frame trigger an effect, so a held finger does not
                // fire again.
                if (Input.GetTouch(i).phase != TouchPhase.Began) continue;
                
                ShowTouchEffect(Input.GetTouch(i).position);
            }

            //for editor
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                ShowTouchEffect(Input.mousePosition);
            }
        }

        private void ShowTouchEffect(Vector2 position)
        {
            if (TouchEffects == null || _selEffIdx < 0 || _selEffIdx >= TouchEffects.Count)
            {
                return;
            }

            var eff = TouchEffects[_selEffIdx];

            if(!eff)
                return;
            
            eff.SetActive(true);
            eff.transform.position = position;

            var particles = eff.GetComponentsInChildren<ParticleSystem>();

            foreach (var prtcl in particles)
            {
                // Rewinding to zero before Play restarts an effect that is still running instead
                // of letting it continue.
                prtcl.time = 0;
                prtcl.Play();
            }
        }
    }
}
