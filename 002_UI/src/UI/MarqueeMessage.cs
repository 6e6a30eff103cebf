using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ActionCmd = System.Linq.Expressions.Expression<System.Action>;
using UnityEngine;
using FF;
using static FF.GameInst;
using Sirenix.OdinInspector;
using UI;
using UI.ButtonComponents;
using UnityEngine.UI;
using FENVOLIA.Backend;
using ui;
using UI.Popup;
using YieldHelpers = System.Collections.Generic.KeyValuePair<System.Collections.Generic.IEnumerator<FF.Chain.YieldInstruction>, FF.Chain.Status>;


namespace UI {
    public class MarqueeMessage : T1MenuUI {

		public Text marQueeText;
        Queue<string> matQueue = new Queue<string>();
        public const float defTime = 5;
        float defLenth = 374;
        public float trueTime;
        Tweener tween;


        public void Initialize() {
            marQueeText.text = "";
            gameObject.SetActive(true);
            matQueue = Contexts.World.worldIdleStackMarqueeQueue.marQueeQueue;
            CheckQueueCell();
        }
        /// <summary>
        /// Shows the next queued message and scrolls it left. An empty queue throws on Dequeue, so
        /// callers must ensure at least one entry.
        /// </summary>
        public void CheckQueueCell() {
            string returnValue = matQueue.Dequeue();
            marQueeText.text = returnValue;
            // Width is estimated at 13.4 units per character. A 20-character text gives 268, so
            // the duration is (268 + 374) / 374 × 5 ≈ 8.58 seconds.
            float movelenth = returnValue.Length * 13.4f;
            trueTime = (movelenth + defLenth) / defLenth * defTime;
            tween = marQueeText.transform.DOLocalMoveX(-(movelenth + defLenth), trueTime);
            tween.SetEase(Ease.Linear);
            tween.OnComplete(DoTweenComplete);
        }
        /// <summary>
        /// Writes the queue back to the world context and resets the text to its start position.
        /// The panel closes once the queue is empty.
        /// </summary>
        public void DoTweenComplete() {
            Contexts.World.ReplaceWorldIdleStackMarqueeQueue(matQueue);
            marQueeText.transform.localPosition = new Vector3(defLenth, 0f, 0);
            if (matQueue.Count == 0) {
                CloseMarQuee();
            }
        }


        public void CloseMarQuee() {
            gameObject.SetActive(false);
        }
    }
}
