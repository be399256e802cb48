/*
 * Connects the game to Unity IAP. It registers consumable and non-consumable products from
 * StaticInfos, starts purchases by id, supplies price text, restores purchases on Apple platforms
 * and grants rewards when a purchase is processed. Initialization is asynchronous:
 * InitializePurchasing passes this object to UnityPurchasing.Initialize, and the store later calls
 * OnInitialized, which fills the static fields the other methods check. Until then purchases and
 * restores only log, and prices come from local tables. Rewards go through DataManager, and the
 * matching shop menu is closed through GameManager.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;


public class Purchaser : MonoBehaviour, IStoreListener
    {   
        /// <summary>
        /// Static, so they outlive this component, and Start in a later instance skips setup once
        /// the controller is set.
        /// </summary>
        private static IStoreController m_StoreController;         
        private static IExtensionProvider m_StoreExtensionProvider; 
        private static Action<bool> callback;

        public static string kProductIDConsumable = "consumable";
        public static string kProductIDNonConsumable = "nonconsumable";
        public static string kProductIDSubscription = "subscription";
        private static string kProductNameAppleSubscription =
            "com.infinity.equilibrium";
        private static string kProductNameGooglePlaySubscription =
            "com.infinity.equilibrium";

        void Start()
        {
            if (m_StoreController == null)
            {
               InitializePurchasing();
            }
        }

    public void InitializePurchasing() 
            {
                // Registration happens before the early return, so even a repeated call makes this
                // the purchaser GameManager uses.
                GameManager.instance.purchaser=this;
                if (IsInitialized())
                {
                    return;
                }

                var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
                for(int i =0;i<StaticInfos.AndroidProductIDsConsumable.Length;i++)
                    builder.AddProduct(StaticInfos.AndroidProductIDsConsumable[i], ProductType.Consumable);
            
                for(int i =0;i<StaticInfos.AndroidProductIDsNonConsumable.Length;i++)
                    builder.AddProduct(StaticInfos.AndroidProductIDsNonConsumable[i], ProductType.NonConsumable);
            
                // infinitekey is registered as non-consumable in addition to the two product
                // arrays.
                builder.AddProduct(StaticInfos.infinitekey, ProductType.NonConsumable);
                UnityPurchasing.Initialize(this, builder);
            }


            private bool IsInitialized()
            {
                return m_StoreController != null && m_StoreExtensionProvider != null;
            }




            public void BuyConsumable(string id)
            {

                BuyProductID(id);
            }

            public void BuyNonConsumable(string id)
            {
                
                BuyProductID(id);
            }

            public void BuySubscription(){
                BuyProductID(kProductIDSubscription);
            }


            void BuyProductID(string productId)
            {
                
                if (IsInitialized())
                {
                    Product product = m_StoreController.products.WithID(productId);

                    // A missing id or an unavailable product only logs here; no failure callback
                    // is raised.
                    if (product != null && product.availableToPurchase)
                    {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        m_StoreController.InitiatePurchase(product);
                    }
                    else
                    {
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    }
                }
                else
                {
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                }
            }
         public string getLocalizedPriceString(string id) {
             string price = string.Empty;

             // Once initialized, prices come from the store. Before that, "$" is prefixed to a
             // table value, and an unknown id returns an empty string. Example: the third
             // consumable id gives "$" + ShopHintPrices[2], while infinitekey reads index 4 of
             // ShopNoAdsPrices.
             if(m_StoreController!=null) {
                 price = m_StoreController.products.WithID(id).metadata.localizedPriceString;
             } else  {
                // The loops don't stop at a match, and the checks run consumable, non-consumable,
                // then infinitekey, so if an id were listed in more than one place the last match
                // would set the price.
                for(int i=0;i<StaticInfos.AndroidProductIDsConsumable.Length;i++) {
                    if(StaticInfos.AndroidProductIDsConsumable[i].Equals(id)) {
                        price = "$"+  StaticInfos.ShopHintPrices[i];
                    }
                }
                for(int i=0;i<StaticInfos.AndroidProductIDsNonConsumable.Length;i++) {
                    if(StaticInfos.AndroidProductIDsNonConsumable[i].Equals(id)) {
                        price = "$" + StaticInfos.ShopNoAdsPrices[i];
                    }
                }
                if(StaticInfos.infinitekey.Equals(id)) {
                    price = "$" + StaticInfos.ShopNoAdsPrices[4];
                }
                
             }
             
             return price;
         }

            public void RestorePurchases()
            {
                if (!IsInitialized())
                {
                    Debug.Log("RestorePurchases FAIL. Not initialized.");
                    return;
                }

                // Only iPhone and macOS players are handled; other platforms only log.
                if (Application.platform == RuntimePlatform.IPhonePlayer || 
                    Application.platform == RuntimePlatform.OSXPlayer)
                {
                    Debug.Log("RestorePurchases started ...");

                    var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                    
                    // The result only says whether the restore request ran; any restored items
                    // arrive through ProcessPurchase.
                    apple.RestoreTransactions((result) => {
                        Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                    });
                }
                else
                {
                    Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
                }
            }




            public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
            {
                Debug.Log("OnInitialized: PASS");

                // From here IsInitialized returns true, which enables purchases, restores and
                // store prices.
                m_StoreController = controller;
                m_StoreExtensionProvider = extensions;
            }


            public void OnInitializeFailed(InitializationFailureReason error)
            {
                Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
            }


            /// <summary>
            /// Compares the purchased id ordinally against every table, so an id listed in several
            /// tables would receive every matching reward. PurchaseProcessingResult.Complete is
            /// returned even for an unmatched id.
            /// </summary>
            public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
            {
                bool validPurchase=false;
                for(int i=0;i<StaticInfos.AndroidProductIDsNonConsumable.Length;i++) {
                    if (String.Equals(args.purchasedProduct.definition.id, StaticInfos.AndroidProductIDsNonConsumable[i], StringComparison.Ordinal))
                    {
                        DataManager.instance.CloseAds();
                        validPurchase=true;
                        GameManager.instance.noAds.CloseMenu();
                    }
                }

                for (int i=0;i<StaticInfos.AndroidProductIDsConsumable.Length;i++)
                {
                    if (String.Equals(args.purchasedProduct.definition.id, StaticInfos.AndroidProductIDsConsumable[i], StringComparison.Ordinal))
                    {
                        // Consumable index 4 grants unlimited hints; every other index adds the
                        // amount at the same index in AndroidProductIDsConsumableHintAmount.
                        if(i!=4)
                        DataManager.instance.AddHint(StaticInfos.AndroidProductIDsConsumableHintAmount[i]);
                        if (i == 4)
                        DataManager.instance.InfiniteHint();
                        validPurchase=true;
                        GameManager.instance.hintShop.CloseMenu();
                    }
                }

                if(String.Equals(args.purchasedProduct.definition.id,StaticInfos.infinitekey, StringComparison.Ordinal)) {
                    DataManager.instance.InfiniteHint();
                    GameManager.instance.hintShop.CloseMenu();
                    validPurchase=true;
                }
            
                
            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
            // saving purchased products to the cloud, and when that save is delayed. 
            return PurchaseProcessingResult.Complete;
            }


        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
            {
                // Logs the store-specific id rather than the definition id that the other messages
                // use.
                Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
            }
        }
