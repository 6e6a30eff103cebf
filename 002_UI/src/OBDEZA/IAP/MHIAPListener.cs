/*
 * A scene component that, while enabled, registers with the shared store listener and forwards
 * purchase success and failure to Unity events assigned in the inspector. Its game object persists
 * across scene loads.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

namespace OBDEZA.IAP
{
    public class MHIAPListener : MonoBehaviour
    {
        [System.Serializable]
        public class OnPurchaseCompletedEvent : UnityEvent<Product> { }
        
        [System.Serializable]
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> { }

        public OnPurchaseCompletedEvent onPurchaseComplete;
        public OnPurchaseFailedEvent onPurchaseFailed;

        void OnEnable()
        {
            DontDestroyOnLoad(gameObject);
            MHIAPStoreListener.Instance.AddListener(this);
        }

        void OnDisable()
        {
            MHIAPStoreListener.Instance.RemoveListener(this);
        }

        public PurchaseProcessingResult ProcessPurchase(Product p)
        {
            onPurchaseComplete.Invoke(p);
            // Pending leaves the transaction unconfirmed with the store. Confirmation happens
            // later through the store listener's ConsumeProduct.
            return PurchaseProcessingResult.Pending;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            onPurchaseFailed.Invoke(product, reason);
        }
    }
}
