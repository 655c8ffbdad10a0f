using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

/// <summary>
/// Singleton that owns the Unity Purchasing connection and applies completed purchases to
/// PlayerPrefs. It is the IStoreListener given to UnityPurchasing.Initialize, so all store results
/// come back through the callbacks below.
/// </summary>
public class InAppPurchaseScript : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so a duplicate destroyed in Start still sees what the first instance received. Both
    /// stay null until OnInitialized runs, and IsInitialized needs both.
    /// </summary>
    private static IStoreController m_StoreController;          
    private static IExtensionProvider m_StoreExtensionProvider; 

    /// <summary>
    /// LevelManager writes a case number here just before asking AdsMobMangr for a video. This
    /// class never reads it itself.
    /// </summary>
    public int RewaredVideoCase;


    // Product identifiers for all products capable of being purchased: 
    // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
    // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
    // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

    // General product identifiers for the consumable, non-consumable, and subscription products.
    // Use these handles in the code to reference which product to purchase. Also use these values 
    // when defining the Product Identifiers on the store. Except, for illustration purposes, the 
    // kProductIDSubscription - it has custom Apple and Google identifiers. We declare their store-
    // specific mapping to Unity Purchasing's AddProduct, below.
    public static string kProductIDConsumable = "consumable";

    /// <summary>
    /// Each ID is used both to register the product in AddProduct and to match the purchase in
    /// ProcessPurchase with an ordinal, case-sensitive comparison. The value must equal the store
    /// dashboard entry exactly.
    /// </summary>
    public static string Consumable2000Bones = "com.unity3d.allavia.police.dog.simulator2017.2000bones";
    public static string Consumable5000Bones = "com.unity3d.allavia.police.dog.simulator2017.5000bones";
    public static string Consumable10000Bones = "com.unity3d.allavia.police.dog.simulator2017.10000bones";
    public static string Consumable15000Bones = "com.unity3d.allavia.police.dog.simulator2017.15000bones";
    public static string Consumable40000Bones = "com.unity3d.allavia.police.dog.simulator2017.40000bones";
    public static string Consumable100000Bones = "com.unity3d.allavia.police.dog.simulator2017.100000bones";
    public static string NonConsumableRemoveAds = "com.unity3d.allavia.police.dog.simulator2017.removeads";
    public static string kProductIDSubscription = "subscription";

    // Apple App Store-specific product identifier for the subscription product.
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

    // Google Play Store-specific product identifier subscription product.
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    /// <summary>
    /// Set only by the first instance to run Start, so Instance is null before that.
    /// </summary>
    private static InAppPurchaseScript instance;

    public static InAppPurchaseScript Instance
    {
        get
        {
            return instance;
        }
    }

    // Use this for initialization
    void Start()
    {   //Make Script Static
        // A second copy destroys itself at once, while the first survives scene loads. Either way
        // execution continues to the purchasing check below.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Returns at once after a successful initialization. Otherwise the result arrives later in
    /// OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Any ID passed to BuyProductID must be registered here. WithID finds nothing for an
        // unregistered ID, and the purchase is then skipped without any callback.
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable);
        builder.AddProduct(Consumable2000Bones, ProductType.Consumable);
        builder.AddProduct(Consumable5000Bones, ProductType.Consumable);
        builder.AddProduct(Consumable10000Bones, ProductType.Consumable);
        builder.AddProduct(Consumable15000Bones, ProductType.Consumable);
        builder.AddProduct(Consumable40000Bones, ProductType.Consumable);
        builder.AddProduct(Consumable100000Bones, ProductType.Consumable);
        builder.AddProduct(NonConsumableRemoveAds, ProductType.NonConsumable);
        // The subscription is bought and matched by its general ID. IDs maps it to a different
        // identifier on each store.
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs()
        {
			{kProductNameAppleSubscription , "AppleAppStore"},
			{kProductNameGooglePlaySubscription , "GooglePlay"}
        });

        // Asynchronous; until OnInitialized runs, every Buy method does nothing.
        UnityPurchasing.Initialize(this, builder);
    }
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }
    /// <summary>
    /// Each Buy method forwards one registered ID; any result arrives later in ProcessPurchase or
    /// OnPurchaseFailed.
    /// </summary>
    public void Buy2000Bones()
    {
        BuyProductID(Consumable2000Bones);
    }
    public void Buy5000Bones()
    {
        BuyProductID(Consumable5000Bones);
    }
    public void Buy10000Bones()
    {
        BuyProductID(Consumable10000Bones);
    }
    public void Buy15000Bones()
    {
        BuyProductID(Consumable15000Bones);
    }
    public void Buy40000Bones()
    {
        BuyProductID(Consumable40000Bones);
    }
    public void Buy100000Bones()
    {
        BuyProductID(Consumable100000Bones);
    }

    public void BuyNonConsumable()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(NonConsumableRemoveAds);
    }
    /// <summary>
    /// Buys the same product as BuyNonConsumable.
    /// </summary>
    public void BuyRemoveAds()
    {
        BuyProductID(NonConsumableRemoveAds);
    }

    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        // Notice how we use the general product identifier in spite of this ID being mapped to
        // custom store-specific identifiers above.
        BuyProductID(kProductIDSubscription);
    }
    /// <summary>
    /// Returns silently when not initialized, when the ID is unknown, or when the product is
    /// unavailable. OnPurchaseFailed is not called in those cases.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
        }
    }
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... stop restoring.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
            });
        }
        // Otherwise we are not running on an Apple device. No work is necessary to restore purchases.
    }

    // This is called when Unity Purchasing has initialized, which is when Unity Purchasing is ready for use.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
  
        // IsInitialized reports true only once both are stored.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    // This is called when Unity Purchasing failed to initialize.
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing has failed to initialize. Check InitializationFailureReason for more information.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    // Unity Purchasing has tried to purchase a product. We need to evaluate whether or not to give the product. 
    // Return a code indicating whether or not this product has been recognized.
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
        }

        // Or ... a consumable bones pack has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, Consumable2000Bones, StringComparison.Ordinal))
        {


            // Each pack adds its count to TotalBones, which reads as 0 while the key is absent:
            // 1500 held plus this pack gives 3500. Every pack also sets RemoveAds to 1.
            PlayerPrefs.SetInt("TotalBones",PlayerPrefs.GetInt("TotalBones")+2000);
            PlayerPrefs.SetInt("RemoveAds", 1);


        }

        // Or ... a consumable bones pack has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, Consumable5000Bones, StringComparison.Ordinal))
        {


            PlayerPrefs.SetInt("TotalBones",PlayerPrefs.GetInt("TotalBones")+5000);
            PlayerPrefs.SetInt("RemoveAds", 1);


        }
        // Or ... a consumable bones pack has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, Consumable10000Bones, StringComparison.Ordinal))
        {
           


            PlayerPrefs.SetInt("TotalBones",PlayerPrefs.GetInt("TotalBones")+10000);
            PlayerPrefs.SetInt("RemoveAds", 1);


        }
        // Or ... a consumable bones pack has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, Consumable15000Bones, StringComparison.Ordinal))
        {
            

            PlayerPrefs.SetInt("TotalBones",PlayerPrefs.GetInt("TotalBones") + 15000);
            PlayerPrefs.SetInt("RemoveAds",1);
            

        }
        // Or ... a consumable bones pack has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, Consumable40000Bones, StringComparison.Ordinal))
        {
            

            PlayerPrefs.SetInt("TotalBones",PlayerPrefs.GetInt("TotalBones") + 40000);
            PlayerPrefs.SetInt("RemoveAds", 1);
           

        }
        // Or ... a consumable bones pack has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, Consumable100000Bones, StringComparison.Ordinal))
        {
            

            // Additions are unchecked int arithmetic, so a total pushed past int.MaxValue would
            // wrap negative.
            PlayerPrefs.SetInt("TotalBones",PlayerPrefs.GetInt("TotalBones") + 100000);
            PlayerPrefs.SetInt("RemoveAds", 1);
           
        }
     
    
        // Or ... a non-consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, NonConsumableRemoveAds, StringComparison.Ordinal))
        {

        // This writes the same RemoveAds flag that every bones pack writes.
        PlayerPrefs.SetInt("RemoveAds",1);
            
        }
        // Or ... a subscription product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
        }

        // Return a flag indicating wither this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, 
        // and when that save is delayed.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Nothing is logged or shown here, so a failed purchase leaves no trace.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider showing UI to the user to explain why your product is not available for purchase.

    }
}
