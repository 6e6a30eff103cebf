/*
 * Two-state lock toggle: Lock and Unlock set IsLock and show exactly one of LockImage and
 * UnlockImage, so the flag and the visuals change together.
 */
using UnityEngine;
using static FF.GameInst;
using Sirenix.OdinInspector;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI {
    public class LockingDevice : MonoBehaviour {

        /// <summary>
        /// Outside Lock and Unlock, only subclasses can set this.
        /// </summary>
        public bool IsLock { get; protected set; }
        
        public GameObject LockImage;
        public GameObject UnlockImage;

        public void Lock() {
            IsLock = true;
            LockImage.SetActive(true);
            UnlockImage.SetActive(false);
        }
        
        public void Unlock() {
            IsLock = false;
            LockImage.SetActive(false);
            UnlockImage.SetActive(true);
        }
    }
}
