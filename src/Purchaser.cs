using System;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine;


/// <summary>
/// Unity IAP listener for the single non-consumable product. The store references are static, so
/// they outlive this object and later instances skip initialising.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public static string RemoveAdnonConsumable = "com.birdhunt.removeadvertisement";      // The non-consumable item's ID.

    public static Product removeAds;

    public int[] P1Coins;

    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.







    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
            // Usually runs before the asynchronous initialisation completes and only logs;
            // OnInitialized calls it again once the store is ready.
            BuyProductID();
        }


    }

    /// <summary>
    /// The IsInitialized guard stops the product from being registered a second time.
    /// </summary>
    public  void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.

        builder.AddProduct(RemoveAdnonConsumable, ProductType.NonConsumable);

        // Kick off the remainder of the set-up with an asynchronous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
       

    }
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }




    /// <summary>
    /// Requires completed initialisation and removeAds already set by BuyProductID.
    /// </summary>
    public void BuyNonConsumable()
    {
        Soundmanager.instance.Button_Clickbutton();

        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.

        m_StoreController.InitiatePurchase(removeAds);
     
    }
    void BuyProductID()
    {
        print("dmfjvdmkkm------------" + IsInitialized());
    

        // If Purchasing has been initialized ...
        if (IsInitialized())
        {




            // Cached in the static removeAds for BuyNonConsumable to use.
            removeAds = m_StoreController.products.WithID(RemoveAdnonConsumable);





            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (removeAds != null && removeAds.availableToPurchase)
            {
                // The localized price string is stored under "price6".
                PlayerPrefs.SetString("price6", removeAds.metadata.localizedPriceString);

                print("removeAds.metadata.localizedPriceString--> " + removeAds.metadata.localizedPriceString);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initialization.


            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Called when Unity IAP is ready to make purchases.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.


        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;


        BuyProductID();
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded.  Check error for reason.  Consider
        // sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Returning Complete tells the store the purchase is finished, so it is not delivered again at
    /// next launch. The "ads" pref is the only record kept here. Other product ids are also
    /// completed without any effect.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A non-consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, RemoveAdnonConsumable, StringComparison.Ordinal))
        {
            print("MSBVC");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerPrefs.SetInt("ads", 1);
        }
       
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }


}
