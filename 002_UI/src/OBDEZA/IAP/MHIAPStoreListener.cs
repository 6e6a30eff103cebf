/*
 * A single shared Unity IAP store listener. OnInitialized hands it the store controller and
 * extensions; until then, GetProduct and InitiatePurchase log a warning and return null or false.
 * Purchase callbacks go out to two registries: MHIAPListener components and
 * IMHIAPStorePurchaseListener objects. Because MHIAPListener answers Pending, purchases stay
 * unconfirmed until ConsumeProduct logs the purchase, confirms it (except on the fake platform)
 * and tells event listeners it is complete. It also builds price labels for shop products from
 * store metadata or game data.
 */
using LogData = FF.GameLog.LogData;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using FF;
using FF.GameLog;
using GameData;
using UnityEngine;
using UnityEngine.Purchasing;
using UI.Shop;
using GameData.JsonObject;

namespace OBDEZA.IAP
{
    public class MHIAPStoreListener : IStoreListener
    {
        /// <summary>
        /// Created lazily by Instance; the private constructor keeps it the only instance.
        /// </summary>
        private static MHIAPStoreListener _instance = null;

        protected IStoreController         controller;
        protected IExtensionProvider       extensions;

        /// <summary>
        /// Static guard: once it is set, later InitializeStore calls return immediately.
        /// </summary>
        static private bool                initializationStarted   = false;
        /// <summary>
        /// Set only in OnInitialized and read through IsInitializationComplete; a failed
        /// initialization leaves it false.
        /// </summary>
        static private bool                initializationComplete  = false;

        static public bool IsInitializationComplete { get { return initializationComplete; } }

        static void InitializePurchasing()
        {
            
        }

        /// <summary>
        /// Child or event listener. Gets called in OnPurchase
        /// </summary>
        private readonly List<MHIAPListener> activeListeners = new List<MHIAPListener>();

        /// <summary>
        /// Notified of processing, completion and failure. Each loop iterates a ToList copy, so a
        /// listener can remove itself during notification without breaking the enumeration.
        /// </summary>
        private readonly List<IMHIAPStorePurchaseListener> eventListeners = new List<IMHIAPStorePurchaseListener>();

        private MHIAPStoreListener() {}

        public static void InitializeStore()
        {
            

            if (initializationStarted)
            {
                return;
            }
            initializationStarted = true;
            InitializePurchasing();
        }

        public static MHIAPStoreListener Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MHIAPStoreListener();
                }
                return _instance;
            }
        }

        public IStoreController StoreController 
        {
            get { return controller; }
        }

        public IExtensionProvider ExtensionProvider 
        {
            get { return extensions; }
        }

        public bool HasProductInCatalog(string productID)
        {
            return false;
        }

        /// <summary>
        /// Returns null with a warning before initialization or for a null or empty ID; otherwise
        /// returns whatever WithID finds.
        /// </summary>
        public Product GetProduct(string productID)
        {
            if (controller != null && controller.products != null)
            {
                if (!string.IsNullOrEmpty(productID))
                {
                    return controller.products.WithID(productID);
                }
            }
            Debug.LogWarning(string.Format("MH_IAP: {0}.GetProduct: attempted to get unknown product", GetType()));
            return null;
        }

        /// <summary>
        /// Duplicates are not checked, so a listener added twice gets each callback twice; Remove
        /// drops only one occurrence.
        /// </summary>
        public void AddListener(MHIAPListener listener)
        {
            activeListeners.Add(listener);
        }

        public void RemoveListener(MHIAPListener listener)
        {
            activeListeners.Remove(listener);
        }

        public void AddListener(IMHIAPStorePurchaseListener listener)
        {
            eventListeners.Add(listener);
        }

        public void RemoveListener(IMHIAPStorePurchaseListener listener)
        {
            eventListeners.Remove(listener);
        }

        /// <summary>
        /// Logs a pre-purchase event with the store-specific ID, shop product and localized price,
        /// then asks the controller to start the purchase. A true result only means the request was
        /// sent; the outcome arrives later through ProcessPurchase or OnPurchaseFailed. dShopPrd
        /// must not be null when the product exists.
        /// </summary>
        public bool InitiatePurchase(string productID, GameData.JsonObject.ShopPrd dShopPrd)
        {
            if (controller != null)
            {
                Product product = GetProduct(productID);

                if (product != null)
                {
                    GameLog.Log(new LogData.common_prepurchase(product.definition.storeSpecificId, dShopPrd.id, dShopPrd.DisplayIDOrNull, (double)product.metadata.localizedPrice, product.metadata.isoCurrencyCode), false);
                    controller.InitiatePurchase(productID);
                    return true;
                }
                else
                {
                    Debug.LogWarning(string.Format("MH_IAP: {0}.InitiatePurchase: Purchase failed because Product with {1} not found.", GetType(), productID));
                    return false;
                }
            }
            else
            {
                Debug.LogWarning(string.Format("MH_IAP: {0}.InitiatePurchase: Purchase failed because Purchasing was not initialized correctly", GetType()));
                return false;
            }
        }

        // Called by Unity if we have called UnityPurchasing.Initialize, and it completed successfully.
        public void OnInitialized(IStoreController ctrl, IExtensionProvider ext)
        {
            var productList = string.Join(", ", ctrl.products.all.Select(e => e.definition.id));
            // The controller and extensions are stored only here, which is what enables GetProduct
            // and InitiatePurchase.
            initializationComplete = true;
            controller = ctrl;
            extensions = ext;
        }

        // Called by Unity if we have called UnityPurchasing.Initialize, and it failed.
        public void OnInitializeFailed (InitializationFailureReason error)
        {
            Debug.LogWarning(string.Format("MH_IAP: {0}: OnInitializeFailed. Reason={1}", GetType(), error));
            Debug.Log("Billing failed to initialize! - " + error.ToString());
            switch (error)
            {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogWarning("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.LogWarning("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.LogWarning("No products available for purchase!");
                break;
            }
        }


        /// <summary>
        /// Called once the purchase result is known. It looks up the shop product for the log (an
        /// unknown ID logs an empty display ID), confirms the transaction with the store, and only
        /// then tells event listeners the purchase completed.
        /// </summary>
        public void ConsumeProduct(Product product, FF.Res.InAppFinishPurchaseV2.PurchaseInfo purchaseInfo)
        {
            ShopPrd dShopPrd = Contexts.GameData.Get<ShopPrd>(purchaseInfo.shopPrdID);
            GameLog.Log(new LogData.common_iap(product.definition.storeSpecificId, purchaseInfo.shopPrdID, dShopPrd != null ? dShopPrd.DisplayIDOrNull : "", (double)product.metadata.localizedPrice, product.metadata.isoCurrencyCode, product.receipt, purchaseInfo.googleSignature, purchaseInfo.OrderID), false);
            if (!Build.IsInAppPlatformMHFake)
            {
                // Unity IAP keeps an unconfirmed purchase pending and delivers it to
                // ProcessPurchase again after a later initialization.
                controller.ConfirmPendingPurchase(product);
            }

            // Consume in-progress purchase and gain items
            foreach (IMHIAPStorePurchaseListener listener in eventListeners.ToList())
            {
                listener.OnMHIAPPurchaseCompleted();
            }
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            return ProcessPurchase(e.purchasedProduct);
        }

        /// <summary>
        /// Each MHIAPListener can only raise the answer to Complete; event listeners are told
        /// afterwards either way. With no listeners registered, the result is Pending.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(Product p)
        {
            
            bool anyPass = false;
            bool anyListener = false;
            foreach (MHIAPListener listener in activeListeners)
            {
                var result = listener.ProcessPurchase(p);
                if (result == PurchaseProcessingResult.Complete)
                {
                    anyPass = true;
                }
                anyListener = true;
            }

            foreach (IMHIAPStorePurchaseListener listener in eventListeners.ToList())
            {
                listener.OnMHIAPPurchaseProcess();
            }

            // Example: two listeners both answering Pending give Pending; one Complete among them
            // gives Complete.
            if (!anyPass)
            {
                //anyListener is ignored. Listeners will be internal components like: shopui
                return PurchaseProcessingResult.Pending;
            }
            else
            {
                return PurchaseProcessingResult.Complete;
            }
        }

        /// <summary>
        /// Feeds a product through the same listener fan-out as a store purchase, without going
        /// through the store's purchase flow.
        /// </summary>
        public void ProcessPurchaseMHFakeIAP(string productID)
        {
            Product p = GetProduct(productID);
            ProcessPurchase(p);
        }


        /// <summary>
        /// Failure goes first to each MHIAPListener and then to each event listener.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            bool anyPass = false;
            foreach (MHIAPListener listener in activeListeners)
            {
                listener.OnPurchaseFailed(product, reason);
                anyPass = true;
            }

            foreach (IMHIAPStorePurchaseListener listener in eventListeners.ToList())
            {
                listener.OnMHIAPPurchaseFailure();
            }
        }

        /// <summary>
        /// Uses the store's localized price when the product exists and the platform is not fake.
        /// Otherwise it falls back to the in-app row's test price string, and finally to the raw
        /// product ID.
        /// </summary>
        string GetIAPPriceTextForProduct(string productID)
        {
            var p = GetProduct(productID);
            if (p != null && !Build.IsInAppPlatformMHFake)
            {
                return p.metadata.localizedPriceString;
            }
            else
            {
                var dInApp = Contexts.GameData.GetInApp(productID);
                if (dInApp !=null)
                {
                    return dInApp.ChinaYuanStrForTest;
                }
                else
                {
                    return productID;
                }
            }
        }

        /// <summary>
        /// Free products get the localized FREE text and in-app-priced ones go through their in-app
        /// row to the store price; all others print their numeric price value. The in-app row for
        /// priceInApp must exist.
        /// </summary>
        public string GetPriceTextForShopPrd(ShopPrd dShopPrd)
        {
            string priceText;
            if (dShopPrd.priceFree)
            {
                priceText = Contexts.Meta.TextService.Get("FREE");
            }
            else if (dShopPrd.IsPriceInApp)
            {
                InApp dInApp = Contexts.GameData.GetInApp(dShopPrd.priceInApp);
                priceText = GetIAPPriceTextForProduct(dInApp.inAppID);
            }
            else
            {
                priceText = dShopPrd.priceValu.ToString();
            }
            return priceText;
        }

    }
}
